/*
 * Models a periodic absence on top of Absence: a SellenorTimer of absence times, two date flags
 * and a one-to-one link to a PolicyAbsencePeriodic. That link is kept on the policy side through
 * its Template member. Field-backed setters pass old and new value to SetChanged before storing,
 * and InitSchema builds the static schema lazily after completing the parent Absence schema.
 */
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;

namespace Clerk
{
	/// <summary>
	/// Recurring absence template whose times are a SellenorTimer, with flags choosing whether the start
	/// and end dates apply.
	/// </summary>
	public class AbsencePeriodic : Absence
	{
		public new class MemberSchema : Absence.MemberSchema
		{
			public static SellenorRFLSchemaElement AbsenceTimes
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement UseEndDate
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement UseStartDate
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Policy
			{
				get;
				internal set;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorTimer m_timAbsenceTimes;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseEndDate;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseStartDate;

		private static SellenorRFLSchema _schema;

		public SellenorTimer AbsenceTimes
		{
			get
			{
				return this.m_timAbsenceTimes;
			}
			set
			{
				// The old value is handed to SetChanged before the field changes; the same order
				// holds in every setter here.
				base.SetChanged(AbsencePeriodic.MemberSchema.AbsenceTimes, this.m_timAbsenceTimes, value);
				this.m_timAbsenceTimes = value;
			}
		}

		public bool UseEndDate
		{
			get
			{
				return this.m_blnUseEndDate;
			}
			set
			{
				base.SetChanged(AbsencePeriodic.MemberSchema.UseEndDate, this.m_blnUseEndDate, value);
				this.m_blnUseEndDate = value;
			}
		}

		public bool UseStartDate
		{
			get
			{
				return this.m_blnUseStartDate;
			}
			set
			{
				base.SetChanged(AbsencePeriodic.MemberSchema.UseStartDate, this.m_blnUseStartDate, value);
				this.m_blnUseStartDate = value;
			}
		}

		public PolicyAbsencePeriodic Policy
		{
			get
			{
				// Looked up from the policy side: finds the PolicyAbsencePeriodic whose Template
				// refers to this ObjectID.
				return Contexts.GetInstanceFrom<PolicyAbsencePeriodic>(base.DBContext, Clerk.PolicyAbsencePeriodic.MemberSchema.Template, this.ObjectID);
			}
			set
			{
				// Detaches the current policy when a different one is assigned, then links the new
				// one; assigning null only detaches.
				PolicyAbsencePeriodic policy = this.Policy;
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

		public AbsencePeriodic()
		{
			// The timer starts as SellenorTimer.Empty rather than null.
			this.m_timAbsenceTimes = SellenorTimer.Empty;
			this.m_blnUseEndDate = false;
			this.m_blnUseStartDate = false;
		}

		public AbsencePeriodic(AbsencePeriodic other) : base(other)
		{
			this.m_timAbsenceTimes = other.m_timAbsenceTimes;
			this.m_blnUseEndDate = other.m_blnUseEndDate;
			this.m_blnUseStartDate = other.m_blnUseStartDate;
		}

		/// <summary>
		/// Creates the schema object on first use. Members are registered only when
		/// ignoreInitialization is false and the schema is not yet Complete.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (AbsencePeriodic._schema == null)
			{
				AbsencePeriodic._schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(AbsencePeriodic.CreateRFL), "absp", "AbsencePeriodic", "urn:schemas:group-ag:content-classes:absenceperiodic", "AbsencePeriodic", typeof(AbsencePeriodic).Namespace);
			}
			if (!ignoreInitialization && !AbsencePeriodic._schema.Complete)
			{
				AbsencePeriodic._schema.Parent = Absence.GetRFLClassSchema(false);
				AbsencePeriodic._schema.Tags["classkey"] = "absp";
				// Plain data elements. Unlike the Policy relation, they have backing fields and go
				// through SetChanged.
				AbsencePeriodic.MemberSchema.AbsenceTimes = AbsencePeriodic._schema.AddSchemaElement(typeof(SellenorTimer), "AbsenceTimes", 0L);
				AbsencePeriodic.MemberSchema.UseEndDate = AbsencePeriodic._schema.AddSchemaElement(typeof(bool), "UseEndDate", 0L);
				AbsencePeriodic.MemberSchema.UseStartDate = AbsencePeriodic._schema.AddSchemaElement(typeof(bool), "UseStartDate", 0L);
				// The related schema is fetched with true, since only its schema object is needed.
				// The single/single tags mark a one-to-one link described by
				// PolicyAbsencePeriodic.Template.
				AbsencePeriodic.MemberSchema.Policy = AbsencePeriodic._schema.AddPureRelationElement("Policy", PolicyAbsencePeriodic.GetRFLClassSchema(true), "Template", string.Empty);
				AbsencePeriodic.MemberSchema.Policy.Tags["gemini::generated"] = "true";
				AbsencePeriodic.MemberSchema.Policy.Tags["gemini::reftype"] = "single";
				AbsencePeriodic.MemberSchema.Policy.Tags["gemini::reversereftype"] = "single";
				// Marked complete last, so registration runs only once.
				AbsencePeriodic._schema.Complete = true;
			}
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return AbsencePeriodic.GetRFLClassSchema(false);
			}
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			AbsencePeriodic.InitSchema(ignoreInitialization);
			return AbsencePeriodic._schema;
		}

		/// <summary>
		/// Does not call InitSchema and relies on ClassSchema or GetRFLClassSchema having run.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return AbsencePeriodic._schema;
			}
		}

		public AbsencePeriodic Clone()
		{
			return (AbsencePeriodic)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AbsencePeriodic(this);
		}

		/// <summary>
		/// Factory passed to the schema for creating blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new AbsencePeriodic();
		}
	}
}
