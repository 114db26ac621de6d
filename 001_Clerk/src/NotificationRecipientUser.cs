using System.ComponentModel;
using System.Diagnostics;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace Clerk
{
	/// <summary>
	/// Benutzer als Empfänger.
	/// </summary>
	public class NotificationRecipientUser : NotificationRecipient
	{
		#region Fields

		// AdditionalEmailAddresses
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrAdditionalEmailAddresses;
		#endregion // Fields

		#region Schema Definition
		/// <summary>
		/// RFL schema of
		/// <see cref="Clerk.NotificationRecipientUser" /> type.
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
				// Created with its own key and URN so users and groups can be told apart even
				// though they share the parent's elements.
				_schema = SellenorRFLSchema.Create(CreateRFL, "norecu", "NotificationRecipientUser", "urn:schemas:group-ag:content-classes:notificationrecipientuser", typeof(NotificationRecipientUser).Name, typeof(NotificationRecipientUser).Namespace);
			}

			// Initialize -- or not?
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Inheritance
				_schema.Parent = NotificationRecipient.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "norecu";

				// Add elements
				MemberSchema.AdditionalEmailAddresses = _schema.AddSchemaElement(typeof(SellenorWStringArray), "AdditionalEmailAddresses");
				// Related schemas are fetched with ignoreInitialization set, which stops mutual
				// initialization loops when the Absence schema in turn refers back to this class.
				MemberSchema.AbsencesAbsentee = _schema.AddPureRelationElement("AbsencesAbsentee", Clerk.Absence.GetRFLClassSchema(true), "Absentee", "");
				// Each relation is tagged as one-to-many from this side; the reverse type tells
				// the other side how it points back.
				MemberSchema.AbsencesAbsentee.Tags["gemini::generated"] = "true";
				MemberSchema.AbsencesAbsentee.Tags["gemini::reftype"] = "multi";
				MemberSchema.AbsencesAbsentee.Tags["gemini::reversereftype"] = "single";

				MemberSchema.AbsencesDeputy = _schema.AddPureRelationElement("AbsencesDeputy", Clerk.Absence.GetRFLClassSchema(true), "Deputy", "");
				MemberSchema.AbsencesDeputy.Tags["gemini::generated"] = "true";
				MemberSchema.AbsencesDeputy.Tags["gemini::reftype"] = "multi";
				MemberSchema.AbsencesDeputy.Tags["gemini::reversereftype"] = "single";

				// The VIP relation goes through the MN_Absence_AbsencesVIP link class, so the
				// reverse type is mn and both column names are given instead of a single
				// back-reference.
				MemberSchema.AbsencesVIP = _schema.AddPureRelationElement("AbsencesVIP", Clerk.MN_Absence_AbsencesVIP.GetRFLClassSchema(true), "MN_NotificationRecipientUser", "MN_Absence");
				MemberSchema.AbsencesVIP.Tags["gemini::generated"] = "true";
				MemberSchema.AbsencesVIP.Tags["gemini::reftype"] = "multi";
				MemberSchema.AbsencesVIP.Tags["gemini::reversereftype"] = "mn";

				// Rules are linked through the Recipient member of Rule, in the same way absences
				// use Absentee and Deputy.
				MemberSchema.Rules = _schema.AddPureRelationElement("Rules", Clerk.Rule.GetRFLClassSchema(true), "Recipient", "");
				MemberSchema.Rules.Tags["gemini::generated"] = "true";
				MemberSchema.Rules.Tags["gemini::reftype"] = "multi";
				MemberSchema.Rules.Tags["gemini::reversereftype"] = "single";

				// Done
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Member schema of the
		/// <see cref="Clerk.NotificationRecipientUser" /> type.
		/// </summary>
		public new class MemberSchema : Clerk.NotificationRecipient.MemberSchema
		{
			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationRecipientUser.AdditionalEmailAddresses" />
			/// property.
			/// </summary>
			public static SellenorRFLSchemaElement AdditionalEmailAddresses { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationRecipientUser.AbsencesAbsentee" />
			/// property.
			/// </summary>
			public static SellenorRFLSchemaElement AbsencesAbsentee { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationRecipientUser.AbsencesDeputy" />
			/// property.
			/// </summary>
			public static SellenorRFLSchemaElement AbsencesDeputy { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationRecipientUser.AbsencesVIP" />
			/// property.
			/// </summary>
			public static SellenorRFLSchemaElement AbsencesVIP { get; internal set; }

			/// <summary>
			/// RFL schema element for the
			/// <see cref="Clerk.NotificationRecipientUser.Rules" />
			/// property.
			/// </summary>
			public static SellenorRFLSchemaElement Rules { get; internal set; }
		}
		#endregion // Schema Definition

		#region Properties

		/// <summary>
		/// Alternative weitere E-Mail-Adressen des Benutzers.
		/// </summary>
		public SellenorWStringArray AdditionalEmailAddresses
		{
			get
			{
				return m_warrAdditionalEmailAddresses;
			}
			set
			{
				// Only the array reference is tracked; changing elements inside the array without
				// assigning a new array does not pass through SetChanged.
				SetChanged(MemberSchema.AdditionalEmailAddresses, m_warrAdditionalEmailAddresses, value);
				m_warrAdditionalEmailAddresses = value;
			}
		}

		/// <summary>
		/// Reference.
		/// </summary>
		public SellenorDBCollection<Clerk.Absence> AbsencesAbsentee
		{
			get
			{
				// Nothing is cached here: every read queries the DB context by this object's ID,
				// so the result follows the stored state and not a field.
				return Contexts.GetInstances<Clerk.Absence>(DBContext, Clerk.Absence.MemberSchema.Absentee, ObjectID);
			}
			set
			{
				// Set mode replaces the whole set of absences whose Absentee is this user,
				// whereas the Add and Remove methods below change only the given items.
				Contexts.MaintainInstances<Clerk.Absence>(DBContext, value, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.Absentee, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		/// <summary>
		/// Add to reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void AbsencesAbsenteeAdd(SellenorDBCollection<Clerk.Absence> others)
		{
			Contexts.MaintainInstances<Clerk.Absence>(DBContext, others, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.Absentee, ObjectID, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove from reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void AbsencesAbsenteeRemove(SellenorDBCollection<Clerk.Absence> others)
		{
			Contexts.MaintainInstances<Clerk.Absence>(DBContext, others, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.Absentee, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		/// <summary>
		/// Reference.
		/// </summary>
		public SellenorDBCollection<Clerk.Absence> AbsencesDeputy
		{
			get
			{
				// Same relation shape as AbsencesAbsentee, but matched on the Deputy member, so
				// one user can appear in both collections of the same absence.
				return Contexts.GetInstances<Clerk.Absence>(DBContext, Clerk.Absence.MemberSchema.Deputy, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances<Clerk.Absence>(DBContext, value, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.Deputy, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		/// <summary>
		/// Add to reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void AbsencesDeputyAdd(SellenorDBCollection<Clerk.Absence> others)
		{
			Contexts.MaintainInstances<Clerk.Absence>(DBContext, others, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.Deputy, ObjectID, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove from reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void AbsencesDeputyRemove(SellenorDBCollection<Clerk.Absence> others)
		{
			Contexts.MaintainInstances<Clerk.Absence>(DBContext, others, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.Deputy, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		/// <summary>
		/// Referenz.
		/// </summary>
		public SellenorDBCollection<Clerk.Absence> AbsencesVIP
		{
			get
			{
				// Resolved through the link table: rows whose MN_NotificationRecipientUser equals
				// this ID are mapped to absences via MN_Absence.
				return Contexts.GetInstancesMN<Clerk.Absence, Clerk.MN_Absence_AbsencesVIP>(DBContext, MN_Absence_AbsencesVIP.GetRFLClassSchema(true), MN_Absence_AbsencesVIP.MemberSchema.MN_NotificationRecipientUser, ObjectID, MN_Absence_AbsencesVIP.MemberSchema.MN_Absence);
			}
			set
			{
				// Writes go to link rows, not to the absences themselves, so the absences remain
				// and only their association with this user changes.
				Contexts.MaintainInstancesMN<Clerk.Absence>(DBContext, value, MN_Absence_AbsencesVIP.GetRFLClassSchema(true), MN_Absence_AbsencesVIP.MemberSchema.MN_NotificationRecipientUser, ObjectID, MN_Absence_AbsencesVIP.MemberSchema.MN_Absence, Contexts.MaintenanceMode.Set);
			}
		}

		/// <summary>
		/// Add to reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void AbsencesVIPAdd(SellenorDBCollection<Clerk.Absence> others)
		{
			Contexts.MaintainInstancesMN<Clerk.Absence>(DBContext, others, MN_Absence_AbsencesVIP.GetRFLClassSchema(true), MN_Absence_AbsencesVIP.MemberSchema.MN_NotificationRecipientUser, ObjectID, MN_Absence_AbsencesVIP.MemberSchema.MN_Absence, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove from reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void AbsencesVIPRemove(SellenorDBCollection<Clerk.Absence> others)
		{
			Contexts.MaintainInstancesMN<Clerk.Absence>(DBContext, others, MN_Absence_AbsencesVIP.GetRFLClassSchema(true), MN_Absence_AbsencesVIP.MemberSchema.MN_NotificationRecipientUser, ObjectID, MN_Absence_AbsencesVIP.MemberSchema.MN_Absence, Contexts.MaintenanceMode.Remove);
		}

		/// <summary>
		/// Reference.
		/// </summary>
		public SellenorDBCollection<Clerk.Rule> Rules
		{
			get
			{
				return Contexts.GetInstances<Clerk.Rule>(DBContext, Clerk.Rule.MemberSchema.Recipient, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances<Clerk.Rule>(DBContext, value, Clerk.Rule.GetRFLClassSchema(true), Clerk.Rule.MemberSchema.Recipient, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		/// <summary>
		/// Add to reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void RulesAdd(SellenorDBCollection<Clerk.Rule> others)
		{
			Contexts.MaintainInstances<Clerk.Rule>(DBContext, others, Clerk.Rule.GetRFLClassSchema(true), Clerk.Rule.MemberSchema.Recipient, ObjectID, Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Remove from reference collection.
		/// </summary>
		/// <param name="others">Other collection.</param>
		public void RulesRemove(SellenorDBCollection<Clerk.Rule> others)
		{
			Contexts.MaintainInstances<Clerk.Rule>(DBContext, others, Clerk.Rule.GetRFLClassSchema(true), Clerk.Rule.MemberSchema.Recipient, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		#endregion // Properties

		#region Construction

		/// <summary>
		/// Constructs a <see cref="Clerk.NotificationRecipientUser" />.
		/// </summary>
		public NotificationRecipientUser()
		{
			// Starts from the shared empty array instead of null, so reads never need a null check
			// on a new user.
			m_warrAdditionalEmailAddresses = SellenorWStringArray.Empty;
		}

		/// <summary>
		/// Constructs a copy of another
		/// <see cref="Clerk.NotificationRecipientUser" />.
		/// </summary>
		/// <param name="other">Other object.</param>
		public NotificationRecipientUser(NotificationRecipientUser other)
		: base(other)
		{
			// The array reference is shared with the source, not duplicated; the copy and the
			// original point at the same array.
			m_warrAdditionalEmailAddresses = other.m_warrAdditionalEmailAddresses;
		}
		#endregion // Construction

		#region Schema property

		/// <summary>
		/// Gets the RFL schema information for
		/// <see cref="Clerk.NotificationRecipientUser" />.
		/// </summary>
		/// <value>
		/// RFL schema information for
		/// <see cref="Clerk.NotificationRecipientUser" />.
		/// </value>
		public new static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}

		/// <summary>
		/// Gets the RFL schema information for
		/// <see cref="Clerk.NotificationRecipientUser" />.
		/// </summary>
		/// <param name="ignoreInitialization">
		/// Whether to avoid initializing the schema and return an uninitialized
		/// instance instead, for recursion detection purposes.
		/// </param>
		/// <returns>
		/// RFL schema information for
		/// <see cref="Clerk.NotificationRecipientUser" />.
		/// </returns>
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Gets the RFL schema information for this
		/// <see cref="Clerk.NotificationRecipientUser" />.
		/// </summary>
		/// <value>
		/// RFL schema information for this
		/// <see cref="Clerk.NotificationRecipientUser" />.
		/// </value>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}
		#endregion // Schema property

		#region Cloning

		/// <summary>
		/// Creates a new
		/// <see cref="Clerk.NotificationRecipientUser" />
		/// that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public new NotificationRecipientUser Clone()
		{
			return (NotificationRecipientUser) CloneRFL();
		}

		/// <summary>
		/// Creates a new
		/// <see cref="Clerk.NotificationRecipientUser" />
		/// that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public override SellenorReflection CloneRFL()
		{
			// The copy holds only field values; the relation collections are read from the DB
			// context by ObjectID, which the base copy constructor carries over.
			return new NotificationRecipientUser(this);
		}
		#endregion // Cloning

		#region Factory

		/// <summary>
		/// Factory method for Gemini Reflection.
		/// </summary>
		/// <returns>Created instance.</returns>
		private static SellenorReflection CreateRFL()
		{
			return new NotificationRecipientUser();
		}
		#endregion // Factory
	}
}
