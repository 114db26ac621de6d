using System.ComponentModel;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace Clerk
{
	/// <summary>
	/// Empfänger.
	/// </summary>
	public class NotificationRecipient : SellenorDBEntityClerk
	{
		#region Fields

		// DirectoryIdentifier
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDirectoryIdentifier;

		// DisplayName
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName;

		// EmailAddress
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrEmailAddress;

		// Telephone
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrTelephone;
		#endregion // Fields

		#region Schema Definition
		/// <summary>
		/// RFL schema of <see cref="Clerk.NotificationRecipient" />
		/// type.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Initializes the RFL schema of this class if not yet done.
		/// </summary>
		/// <param name="ignoreInitialization">
		/// Whether to avoid initializing the schema and return an uninitialized
		/// instance instead, for recursion detection purposes.
		/// </param>
		private static void InitSchema(bool ignoreInitialization)
		{
			// Create
			if (_schema == null)
			{
				// The schema object is created before any parent or element is attached, so a call
				// with ignoreInitialization set still returns a non-null instance that other
				// schemas can reference while this one is still being built.
				_schema = SellenorRFLSchema.Create(CreateRFL, "norec", "NotificationRecipient", "urn:schemas:group-ag:content-classes:notificationrecipient", typeof(NotificationRecipient).Name, typeof(NotificationRecipient).Namespace);
			}

			// Initialize -- or not?
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Inheritance
				_schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
				// The class key repeats the short key passed to Create; keep the two equal when
				// renaming.
				_schema.Tags["classkey"] = "norec";

				// Add elements
				MemberSchema.DirectoryIdentifier = _schema.AddSchemaElement(typeof(string), "DirectoryIdentifier");
				// Each AddSchemaElement result is stored in MemberSchema, and the property setters
				// pass that element to SetChanged, so a setter used before the schema is complete
				// reports its change against an unset element.
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName");
				MemberSchema.EmailAddress = _schema.AddSchemaElement(typeof(string), "EmailAddress");
				MemberSchema.Telephone = _schema.AddSchemaElement(typeof(string), "Telephone");

				// Done
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Member schema of the <see cref="Clerk.NotificationRecipient" />
		/// type.
		/// </summary>
		public class MemberSchema : Clerk.SellenorDBEntityClerk.MemberSchema
		{
			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationRecipient.DirectoryIdentifier" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement DirectoryIdentifier { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationRecipient.DisplayName" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationRecipient.EmailAddress" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement EmailAddress { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationRecipient.Telephone" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement Telephone { get; internal set; }
		}
		#endregion // Schema Definition

		#region Properties

		/// <summary>
		/// Directory identifier (if external).
		/// </summary>
		public string DirectoryIdentifier
		{
			get
			{
				return m_wstrDirectoryIdentifier;
			}
			set
			{
				// SetChanged receives the old value before the field is overwritten; swapping
				// these two lines would record the new value as the old one.
				SetChanged(MemberSchema.DirectoryIdentifier, m_wstrDirectoryIdentifier, value);
				m_wstrDirectoryIdentifier = value;
			}
		}

		/// <summary>
		/// Display name.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return m_wstrDisplayName;
			}
			set
			{
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
		}

		/// <summary>
		/// Email address (not to be modified by user).
		/// </summary>
		public string EmailAddress
		{
			get
			{
				return m_wstrEmailAddress;
			}
			set
			{
				SetChanged(MemberSchema.EmailAddress, m_wstrEmailAddress, value);
				m_wstrEmailAddress = value;
			}
		}

		/// <summary>
		/// Telephone number (in E.164 international format).
		/// </summary>
		public string Telephone
		{
			get
			{
				return m_wstrTelephone;
			}
			set
			{
				SetChanged(MemberSchema.Telephone, m_wstrTelephone, value);
				m_wstrTelephone = value;
			}
		}
		#endregion // Properties

		#region Construction

		/// <summary>
		/// Constructs a <see cref="Clerk.NotificationRecipient" />.
		/// </summary>
		public NotificationRecipient()
		{
			// Strings start empty rather than null, so a freshly created recipient never exposes
			// null for these four properties.
			m_wstrDirectoryIdentifier = "";
			m_wstrDisplayName = "";
			m_wstrEmailAddress = "";
			m_wstrTelephone = "";
		}

		/// <summary>
		/// Constructs a copy of another <see cref="Clerk.NotificationRecipient" />.
		/// </summary>
		/// <param name="other">Other object.</param>
		public NotificationRecipient(NotificationRecipient other)
		: base(other)
		{
			// Strings are immutable, so copying the references gives an independent copy of each
			// value.
			m_wstrDirectoryIdentifier = other.m_wstrDirectoryIdentifier;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_wstrEmailAddress = other.m_wstrEmailAddress;
			m_wstrTelephone = other.m_wstrTelephone;
		}
		#endregion // Construction

		#region Schema property

		/// <summary>
		/// Gets the RFL schema information for
		/// <see cref="Clerk.NotificationRecipient" />.
		/// </summary>
		/// <value>
		/// RFL schema information for <see cref="Clerk.NotificationRecipient" />.
		/// </value>
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				// Passing false forces full initialization, so this property always returns a
				// complete schema.
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Gets the RFL schema information for
		/// <see cref="Clerk.NotificationRecipient" />.
		/// </summary>
		/// <param name="ignoreInitialization">
		/// Whether to avoid initializing the schema and return an uninitialized
		/// instance instead, for recursion detection purposes.
		/// </param>
		/// <returns>
		/// RFL schema information for <see cref="Clerk.NotificationRecipient" />.
		/// </returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Gets the RFL schema information for this
		/// <see cref="Clerk.NotificationRecipient" />.
		/// </summary>
		/// <value>
		/// RFL schema information for this <see cref="Clerk.NotificationRecipient" />.
		/// </value>
		public override SellenorRFLSchema Schema
		{
			get
			{
				// Reads the static field directly without initializing it; it stays null until
				// ClassSchema or GetRFLClassSchema has been called at least once.
				return _schema;
			}
		}
		#endregion // Schema property

		#region Cloning

		/// <summary>
		/// Creates a new <see cref="Clerk.NotificationRecipient" /> that
		/// is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public NotificationRecipient Clone()
		{
			// The cast holds because CloneRFL here builds a NotificationRecipient; subclasses
			// override CloneRFL and hide Clone with their own type.
			return (NotificationRecipient) CloneRFL();
		}

		/// <summary>
		/// Creates a new <see cref="Clerk.NotificationRecipient" /> that
		/// is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public override SellenorReflection CloneRFL()
		{
			return new NotificationRecipient(this);
		}
		#endregion // Cloning

		#region Factory

		/// <summary>
		/// Factory method for Gemini Reflection.
		/// </summary>
		/// <returns>Created instance.</returns>
		private static SellenorReflection CreateRFL()
		{
			// Passed to SellenorRFLSchema.Create as the factory, so generic creation through the schema
			// yields an instance with all-empty strings.
			return new NotificationRecipient();
		}
		#endregion // Factory
	}
}
