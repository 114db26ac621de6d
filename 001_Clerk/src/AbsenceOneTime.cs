/*
 * Defines a one-time absence on top of Absence. It adds two retroactive flags, two references to
 * SenderNotificationTpl records and a one-to-one link to a PolicyAbsenceOneTime. The flags and
 * reference IDs live in fields, and each of their setters passes the old and new value to
 * SetChanged before storing. The policy link has no field here and is held by the policy's
 * Template member. A static schema is built lazily and must be completed through ClassSchema or
 * GetRFLClassSchema(false), which completes the parent Absence schema first.
 */
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace Clerk
{
	public class AbsenceOneTime : Absence
	{
		/// <summary>
		/// Static handles to this class's schema elements. They stay null until InitSchema runs
		/// with ignoreInitialization false, so code reading them must first touch ClassSchema or
		/// GetRFLClassSchema(false).
		/// </summary>
		public new class MemberSchema : Absence.MemberSchema
		{
			public static SellenorRFLSchemaElement ForwardRetroactiveDeputy
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement NotifyRetroactiveSender
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Policy
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement SenderNotificationRetro
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement SenderNotificationRetroExternal
			{
				get;
				internal set;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnForwardRetroactiveDeputy;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnNotifyRetroactiveSender;

		/// <summary>
		/// Object ID of the referenced SenderNotificationTpl, 0 in a new instance.
		/// SenderNotificationRetro and SenderNotificationRetro_RefID both read and write this one
		/// field.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refSenderNotificationRetro;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refSenderNotificationRetroExternal;

		/// <summary>
		/// One schema shared by all instances, created on the first InitSchema call and filled with
		/// members only once.
		/// </summary>
		private static SellenorRFLSchema _schema;

		public bool ForwardRetroactiveDeputy
		{
			get
			{
				return this.m_blnForwardRetroactiveDeputy;
			}
			set
			{
				// SetChanged receives the old value, so it must run before the field is
				// overwritten; swapping the two lines would pass it the new value twice.
				base.SetChanged(AbsenceOneTime.MemberSchema.ForwardRetroactiveDeputy, this.m_blnForwardRetroactiveDeputy, value);
				this.m_blnForwardRetroactiveDeputy = value;
			}
		}

		public bool NotifyRetroactiveSender
		{
			get
			{
				return this.m_blnNotifyRetroactiveSender;
			}
			set
			{
				base.SetChanged(AbsenceOneTime.MemberSchema.NotifyRetroactiveSender, this.m_blnNotifyRetroactiveSender, value);
				this.m_blnNotifyRetroactiveSender = value;
			}
		}

		public PolicyAbsenceOneTime Policy
		{
			get
			{
				// No field backs this link: each read searches the DBContext for the
				// PolicyAbsenceOneTime whose Template refers to this ObjectID, so the result
				// always reflects the policy side.
				return Contexts.GetInstanceFrom<PolicyAbsenceOneTime>(base.DBContext, Clerk.PolicyAbsenceOneTime.MemberSchema.Template, this.ObjectID);
			}
			set
			{
				// A different policy is detached first by clearing its Template, then the new one
				// is pointed at this absence. Assigning null only detaches; assigning the already
				// linked policy skips the clear and sets Template again.
				PolicyAbsenceOneTime policy = this.Policy;
				if (policy != value && policy != null)
				{
					policy.Template = null;
				}
				if (value != null)
				{
					value.Template = this;
				}
			}
		}

		public SenderNotificationTpl SenderNotificationRetro
		{
			get
			{
				// Resolves the stored ID to an entity on every read, using this object's
				// DBContext.
				return Contexts.GetInstance<SenderNotificationTpl>(base.DBContext, this.m_refSenderNotificationRetro);
			}
			set
			{
				// Only the entity's object ID is kept, so the entity is converted to its ID before
				// change tracking and storage.
				long objectID = Contexts.GetObjectID((SellenorDBEntity)value);
				base.SetChanged(AbsenceOneTime.MemberSchema.SenderNotificationRetro, this.m_refSenderNotificationRetro, objectID);
				this.m_refSenderNotificationRetro = objectID;
			}
		}

		/// <summary>
		/// Raw access to the same field and schema element as SenderNotificationRetro, without
		/// resolving an entity.
		/// </summary>
		public long SenderNotificationRetro_RefID
		{
			get
			{
				return this.m_refSenderNotificationRetro;
			}
			set
			{
				base.SetChanged(AbsenceOneTime.MemberSchema.SenderNotificationRetro, this.m_refSenderNotificationRetro, value);
				this.m_refSenderNotificationRetro = value;
			}
		}

		/// <summary>
		/// Same ID-backed pattern as SenderNotificationRetro, with its own field and schema
		/// element.
		/// </summary>
		public SenderNotificationTpl SenderNotificationRetroExternal
		{
			get
			{
				return Contexts.GetInstance<SenderNotificationTpl>(base.DBContext, this.m_refSenderNotificationRetroExternal);
			}
			set
			{
				long objectID = Contexts.GetObjectID((SellenorDBEntity)value);
				base.SetChanged(AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, this.m_refSenderNotificationRetroExternal, objectID);
				this.m_refSenderNotificationRetroExternal = objectID;
			}
		}

		public long SenderNotificationRetroExternal_RefID
		{
			get
			{
				return this.m_refSenderNotificationRetroExternal;
			}
			set
			{
				base.SetChanged(AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, this.m_refSenderNotificationRetroExternal, value);
				this.m_refSenderNotificationRetroExternal = value;
			}
		}

		public AbsenceOneTime()
		{
			this.m_blnForwardRetroactiveDeputy = false;
			this.m_blnNotifyRetroactiveSender = false;
			this.m_refSenderNotificationRetro = 0L;
			this.m_refSenderNotificationRetroExternal = 0L;
		}

		public AbsenceOneTime(AbsenceOneTime other) : base(other)
		{
			this.m_blnForwardRetroactiveDeputy = other.m_blnForwardRetroactiveDeputy;
			this.m_blnNotifyRetroactiveSender = other.m_blnNotifyRetroactiveSender;
		}

		/// <summary>
		/// Setup happens in two stages. The schema object is created on the first call whatever the
		/// flag. Parent, tags and members are registered only when ignoreInitialization is false
		/// and Complete is unset. Passing true hands out the bare schema, so related classes can
		/// refer to it without triggering full setup.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (AbsenceOneTime._schema == null)
			{
				AbsenceOneTime._schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(AbsenceOneTime.CreateRFL), "absot", "AbsenceOneTime", "urn:schemas:group-ag:content-classes:absenceonetime", "AbsenceOneTime", typeof(AbsenceOneTime).Namespace);
			}
			if (!ignoreInitialization && !AbsenceOneTime._schema.Complete)
			{
				// Requesting the parent with false makes the Absence schema complete before this
				// one.
				AbsenceOneTime._schema.Parent = Absence.GetRFLClassSchema(false);
				AbsenceOneTime._schema.Tags["classkey"] = "absot";
				AbsenceOneTime.MemberSchema.ForwardRetroactiveDeputy = AbsenceOneTime._schema.AddSchemaElement(typeof(bool), "ForwardRetroactiveDeputy", 0L);
				AbsenceOneTime.MemberSchema.NotifyRetroactiveSender = AbsenceOneTime._schema.AddSchemaElement(typeof(bool), "NotifyRetroactiveSender", 0L);
				// A pure relation stores nothing here. It is described by the Template member of
				// PolicyAbsenceOneTime, and the single/single tags make it one-to-one. The related
				// schema is fetched with true, so only its schema object is needed.
				AbsenceOneTime.MemberSchema.Policy = AbsenceOneTime._schema.AddPureRelationElement("Policy", PolicyAbsenceOneTime.GetRFLClassSchema(true), "Template", string.Empty);
				AbsenceOneTime.MemberSchema.Policy.Tags["gemini::generated"] = "true";
				AbsenceOneTime.MemberSchema.Policy.Tags["gemini::reftype"] = "single";
				AbsenceOneTime.MemberSchema.Policy.Tags["gemini::reversereftype"] = "single";
				// The element is bound to the _RefID member, so the stored value is the long ID.
				// The tags mark one template per absence, while AbsencesRetro on the template side
				// collects many absences.
				AbsenceOneTime.MemberSchema.SenderNotificationRetro = AbsenceOneTime._schema.AddRelationSchemaElement(typeof(SenderNotificationTpl), "SenderNotificationRetro_RefID", SenderNotificationTpl.GetRFLClassSchema(true), "AbsencesRetro");
				AbsenceOneTime.MemberSchema.SenderNotificationRetro.Tags["oppositereferencename"] = "AbsencesRetro";
				AbsenceOneTime.MemberSchema.SenderNotificationRetro.Tags["gemini::reftype"] = "single";
				AbsenceOneTime.MemberSchema.SenderNotificationRetro.Tags["gemini::reversereftype"] = "multi";
				AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal = AbsenceOneTime._schema.AddRelationSchemaElement(typeof(SenderNotificationTpl), "SenderNotificationRetroExternal_RefID", SenderNotificationTpl.GetRFLClassSchema(true), "AbsencesRetroExt");
				AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal.Tags["oppositereferencename"] = "AbsencesRetroExt";
				AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal.Tags["gemini::reftype"] = "single";
				AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal.Tags["gemini::reversereftype"] = "multi";
				// Set last, so a later call with false skips registration instead of adding the
				// members again.
				AbsenceOneTime._schema.Complete = true;
			}
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return AbsenceOneTime.GetRFLClassSchema(false);
			}
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			AbsenceOneTime.InitSchema(ignoreInitialization);
			return AbsenceOneTime._schema;
		}

		/// <summary>
		/// Returns the static field without calling InitSchema, so it relies on the schema having
		/// been built through ClassSchema or GetRFLClassSchema.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return AbsenceOneTime._schema;
			}
		}

		/// <summary>
		/// Goes through CloneRFL, which runs the copy constructor, and casts the result back to
		/// this type.
		/// </summary>
		public AbsenceOneTime Clone()
		{
			return (AbsenceOneTime)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AbsenceOneTime(this);
		}

		/// <summary>
		/// Handed to the schema as its factory so the schema can create blank instances of this
		/// class.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new AbsenceOneTime();
		}
	}
}
