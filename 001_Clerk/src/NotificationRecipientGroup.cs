using System.ComponentModel;

using MelvoRa.Gemini;

namespace Clerk
{
	/// <summary>
	/// Gruppe von Empfängern.
	/// </summary>
	public class NotificationRecipientGroup : NotificationRecipient
	{
		#region Schema Definition
		/// <summary>
		/// RFL schema of
		/// <see cref="Clerk.NotificationRecipientGroup" /> type.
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
				// This class keeps its own static schema field, hiding the parent's, so each type
				// in the hierarchy has a separate schema with its own key.
				_schema = SellenorRFLSchema.Create(CreateRFL, "norecg", "NotificationRecipientGroup", "urn:schemas:group-ag:content-classes:notificationrecipientgroup", typeof(NotificationRecipientGroup).Name, typeof(NotificationRecipientGroup).Namespace);
			}

			// Initialize -- or not?
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Inheritance
				_schema.Parent = NotificationRecipient.GetRFLClassSchema(false);
				// Parent is fetched fully initialized, so this schema inherits the four recipient
				// elements and declares none of its own.
				_schema.Tags["classkey"] = "norecg";

				// Add elements
				// None here

				// Done
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Member schema of the
		/// <see cref="Clerk.NotificationRecipientGroup" /> type.
		/// </summary>
		public new class MemberSchema : Clerk.NotificationRecipient.MemberSchema
		{

		}
		#endregion // Schema Definition

		#region Construction

		/// <summary>
		/// Constructs a <see cref="Clerk.NotificationRecipientGroup" />.
		/// </summary>
		public NotificationRecipientGroup()
		{
		}

		/// <summary>
		/// Constructs a copy of another
		/// <see cref="Clerk.NotificationRecipientGroup" />.
		/// </summary>
		/// <param name="other">Other object.</param>
		public NotificationRecipientGroup(NotificationRecipientGroup other)
		: base(other)
		{
		}
		#endregion // Construction

		#region Schema property

		/// <summary>
		/// Gets the RFL schema information for
		/// <see cref="Clerk.NotificationRecipientGroup" />.
		/// </summary>
		/// <value>
		/// RFL schema information for
		/// <see cref="Clerk.NotificationRecipientGroup" />.
		/// </value>
		public new static SellenorRFLSchema ClassSchema
		{
			get
			{
				// Resolves to this class's hidden GetRFLClassSchema, not the parent's, because of
				// the new modifier.
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Gets the RFL schema information for
		/// <see cref="Clerk.NotificationRecipientGroup" />.
		/// </summary>
		/// <param name="ignoreInitialization">
		/// Whether to avoid initializing the schema and return an uninitialized
		/// instance instead, for recursion detection purposes.
		/// </param>
		/// <returns>
		/// RFL schema information for
		/// <see cref="Clerk.NotificationRecipientGroup" />.
		/// </returns>
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Gets the RFL schema information for this
		/// <see cref="Clerk.NotificationRecipientGroup" />.
		/// </summary>
		/// <value>
		/// RFL schema information for this
		/// <see cref="Clerk.NotificationRecipientGroup" />.
		/// </value>
		public override SellenorRFLSchema Schema
		{
			get
			{
				// Overridden so that an instance typed as NotificationRecipient still reports the
				// group schema, even though the static members are only hidden.
				return _schema;
			}
		}
		#endregion // Schema property

		#region Cloning

		/// <summary>
		/// Creates a new
		/// <see cref="Clerk.NotificationRecipientGroup" />
		/// that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public new NotificationRecipientGroup Clone()
		{
			// CloneRFL is overridden below to build a group, so the cast cannot fail for a group
			// instance.
			return (NotificationRecipientGroup) CloneRFL();
		}

		/// <summary>
		/// Creates a new
		/// <see cref="Clerk.NotificationRecipientGroup" />
		/// that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public override SellenorReflection CloneRFL()
		{
			return new NotificationRecipientGroup(this);
		}
		#endregion // Cloning

		#region Factory

		/// <summary>
		/// Factory method for Gemini Reflection.
		/// </summary>
		/// <returns>Created instance.</returns>
		private static SellenorReflection CreateRFL()
		{
			// Registered with the group schema so generic creation yields a group rather than a
			// plain recipient.
			return new NotificationRecipientGroup();
		}
		#endregion // Factory
	}
}
