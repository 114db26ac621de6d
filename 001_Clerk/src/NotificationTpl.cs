using System.ComponentModel;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace Clerk
{
	/// <summary>
	/// Templates.
	/// </summary>
	public class NotificationTpl : SellenorDBEntityClerk
	{
		#region Fields

		// BodyHtml
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrBodyHtml;

		// BodyText
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrBodyText;

		// DisplayName
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDisplayName;

		// HaveCustomText
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnHaveCustomText;

		// IsTemplate
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnIsTemplate;

		// Subject
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSubject;
		#endregion // Fields

		#region Schema Definition
		/// <summary>
		/// RFL schema of <see cref="Clerk.NotificationTpl" />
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
				// The template schema is standalone under SellenorDBEntityClerk and is not related to
				// the recipient hierarchy.
				_schema = SellenorRFLSchema.Create(CreateRFL, "notpl", "NotificationTpl", "urn:schemas:group-ag:content-classes:notificationtpl", typeof(NotificationTpl).Name, typeof(NotificationTpl).Namespace);
			}

			// Initialize -- or not?
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Inheritance
				_schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "notpl";

				// Add elements
				MemberSchema.BodyHtml = _schema.AddSchemaElement(typeof(string), "BodyHtml");
				MemberSchema.BodyText = _schema.AddSchemaElement(typeof(string), "BodyText");
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName");
				// Boolean flags are registered as bool elements; the constructor sets them false
				// explicitly.
				MemberSchema.HaveCustomText = _schema.AddSchemaElement(typeof(bool), "HaveCustomText");
				MemberSchema.IsTemplate = _schema.AddSchemaElement(typeof(bool), "IsTemplate");
				MemberSchema.Subject = _schema.AddSchemaElement(typeof(string), "Subject");
				// Images are linked through the MN_Notification_Image table; the extra tags name
				// the table and the opposite reference Notifications, which the user relations do
				// not set.
				MemberSchema.Images = _schema.AddPureRelationElement("Images", MN_Notification_Image.GetRFLClassSchema(true), "MN_NotificationTpl", "MN_Image");
				MemberSchema.Images.Tags["oppositereferencename"] = "Notifications";
				MemberSchema.Images.Tags["mntablename"] = "MN_Notification_Image";
				MemberSchema.Images.Tags["gemini::reftype"] = "multi";
				MemberSchema.Images.Tags["gemini::reversereftype"] = "mn";

				// Done
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Member schema of the <see cref="Clerk.NotificationTpl" />
		/// type.
		/// </summary>
		public class MemberSchema : Clerk.SellenorDBEntityClerk.MemberSchema
		{
			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationTpl.BodyHtml" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement BodyHtml { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationTpl.BodyText" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement BodyText { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationTpl.DisplayName" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationTpl.HaveCustomText" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement HaveCustomText { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationTpl.IsTemplate" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement IsTemplate { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationTpl.Subject" /> property.
			/// </summary>
			public static SellenorRFLSchemaElement Subject { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationTpl.Images" />
			/// property.
			/// </summary>
			public static SellenorRFLSchemaElement Images { get; internal set; }
		}
		#endregion // Schema Definition

		#region Properties

		/// <summary>
		/// Mitteilungstext für `html`-codierte Mitteilungen.
		/// </summary>
		public string BodyHtml
		{
			get
			{
				return m_wstrBodyHtml;
			}
			set
			{
				// Change tracking takes the old value first, so the assignment must follow
				// SetChanged.
				SetChanged(MemberSchema.BodyHtml, m_wstrBodyHtml, value);
				m_wstrBodyHtml = value;
			}
		}

		/// <summary>
		/// Mitteilungstext für `text`-codierte Mitteilungen.
		/// </summary>
		public string BodyText
		{
			get
			{
				return m_wstrBodyText;
			}
			set
			{
				SetChanged(MemberSchema.BodyText, m_wstrBodyText, value);
				m_wstrBodyText = value;
			}
		}

		/// <summary>
		/// Anzeigetext für Liste.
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
		/// Ist der Text vom Benutzer angepasst worden?
		/// </summary>
		public bool HaveCustomText
		{
			get
			{
				return m_blnHaveCustomText;
			}
			set
			{
				// Change tracking takes the previous flag before the field is overwritten.
				SetChanged(MemberSchema.HaveCustomText, m_blnHaveCustomText, value);
				m_blnHaveCustomText = value;
			}
		}

		/// <summary>
		/// Ist diese Mitteilung eine Vorlage?
		/// </summary>
		public bool IsTemplate
		{
			get
			{
				return m_blnIsTemplate;
			}
			set
			{
				SetChanged(MemberSchema.IsTemplate, m_blnIsTemplate, value);
				m_blnIsTemplate = value;
			}
		}

		/// <summary>
		/// Mitteilungstext `subject`.
		/// </summary>
		public string Subject
		{
			get
			{
				return m_wstrSubject;
			}
			set
			{
				SetChanged(MemberSchema.Subject, m_wstrSubject, value);
				m_wstrSubject = value;
			}
		}

		/// <summary>
		/// Referenz.
		/// </summary>
		public SellenorDBCollection<Clerk.Image> Images
		{
			get
			{
				// Read from the link table on every access, not kept in a field, so it is not
				// copied by the copy constructor.
				return Contexts.GetInstancesMN<Clerk.Image, Clerk.MN_Notification_Image>(DBContext, MN_Notification_Image.GetRFLClassSchema(true), MN_Notification_Image.MemberSchema.MN_NotificationTpl, ObjectID, MN_Notification_Image.MemberSchema.MN_Image);
			}
			set
			{
				// Set mode rewrites all link rows for this template; use ImagesAdd or
				// ImagesRemove to change single entries.
				Contexts.MaintainInstancesMN<Clerk.Image>(DBContext, value, MN_Notification_Image.GetRFLClassSchema(true), MN_Notification_Image.MemberSchema.MN_NotificationTpl, ObjectID, MN_Notification_Image.MemberSchema.MN_Image, Contexts.MaintenanceMode.Set);
			}
		}

		/// <summary>
		/// Add to reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void ImagesAdd(SellenorDBCollection<Clerk.Image> others)
		{
			Contexts.MaintainInstancesMN<Clerk.Image>(DBContext, others, MN_Notification_Image.GetRFLClassSchema(true), MN_Notification_Image.MemberSchema.MN_NotificationTpl, ObjectID, MN_Notification_Image.MemberSchema.MN_Image, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove from reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void ImagesRemove(SellenorDBCollection<Clerk.Image> others)
		{
			Contexts.MaintainInstancesMN<Clerk.Image>(DBContext, others, MN_Notification_Image.GetRFLClassSchema(true), MN_Notification_Image.MemberSchema.MN_NotificationTpl, ObjectID, MN_Notification_Image.MemberSchema.MN_Image, Contexts.MaintenanceMode.Remove);
		}
		#endregion // Properties

		#region Construction

		/// <summary>
		/// Constructs a <see cref="Clerk.NotificationTpl" />.
		/// </summary>
		public NotificationTpl()
		{
			// All text fields start empty and both flags false, so a new template is neither
			// marked customized nor a template.
			m_wstrBodyHtml = "";
			m_wstrBodyText = "";
			m_wstrDisplayName = "";
			m_blnHaveCustomText = false;
			m_blnIsTemplate = false;
			m_wstrSubject = "";
		}

		/// <summary>
		/// Constructs a copy of another <see cref="Clerk.NotificationTpl" />.
		/// </summary>
		/// <param name="other">Other object.</param>
		public NotificationTpl(NotificationTpl other)
		: base(other)
		{
			// Copies only scalar values; linked images are found by ObjectID through the base
			// copy.
			m_wstrBodyHtml = other.m_wstrBodyHtml;
			m_wstrBodyText = other.m_wstrBodyText;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_blnHaveCustomText = other.m_blnHaveCustomText;
			m_blnIsTemplate = other.m_blnIsTemplate;
			m_wstrSubject = other.m_wstrSubject;
		}
		#endregion // Construction

		#region Schema property

		/// <summary>
		/// Gets the RFL schema information for
		/// <see cref="Clerk.NotificationTpl" />.
		/// </summary>
		/// <value>
		/// RFL schema information for <see cref="Clerk.NotificationTpl" />.
		/// </value>
		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Gets the RFL schema information for
		/// <see cref="Clerk.NotificationTpl" />.
		/// </summary>
		/// <param name="ignoreInitialization">
		/// Whether to avoid initializing the schema and return an uninitialized
		/// instance instead, for recursion detection purposes.
		/// </param>
		/// <returns>
		/// RFL schema information for <see cref="Clerk.NotificationTpl" />.
		/// </returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Gets the RFL schema information for this
		/// <see cref="Clerk.NotificationTpl" />.
		/// </summary>
		/// <value>
		/// RFL schema information for this <see cref="Clerk.NotificationTpl" />.
		/// </value>
		public override SellenorRFLSchema Schema
		{
			get
			{
				// Null until the class schema has been requested once through ClassSchema or
				// GetRFLClassSchema.
				return _schema;
			}
		}
		#endregion // Schema property

		#region Cloning

		/// <summary>
		/// Creates a new <see cref="Clerk.NotificationTpl" /> that
		/// is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public NotificationTpl Clone()
		{
			return (NotificationTpl) CloneRFL();
		}

		/// <summary>
		/// Creates a new <see cref="Clerk.NotificationTpl" /> that
		/// is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public override SellenorReflection CloneRFL()
		{
			return new NotificationTpl(this);
		}
		#endregion // Cloning

		#region Factory

		/// <summary>
		/// Factory method for Gemini Reflection.
		/// </summary>
		/// <returns>Created instance.</returns>
		private static SellenorReflection CreateRFL()
		{
			// Factory registered with Create, giving generic instantiation the same defaults as
			// the public constructor.
			return new NotificationTpl();
		}
		#endregion // Factory
	}
}
