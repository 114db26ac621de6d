/*
 * Stores data about an applied policy: the affected absences as a string list, the affected user
 * and user identifier, the application date, and the one-time and periodic policies as plain
 * strings. It derives from SellenorDBEntityClerk and tracks each change through SetChanged with
 * old and new value before storing. All instances share one lazily built schema whose members are
 * registered once, after the parent schema is completed.
 */
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace Clerk
{
	public class AppliedPolicy : SellenorDBEntityClerk
	{
		public new class MemberSchema : SellenorDBEntityClerk.MemberSchema
		{
			public static SellenorRFLSchemaElement AffectedAbsences
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement AffectedUser
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement AffectedUserIdentifier
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement ApplicationDate
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement AppliedPolicyOneTime
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement AppliedPolicyPeriodic
			{
				get;
				internal set;
			}
		}

		/// <summary>
		/// List of absence entries, starting as SellenorWStringArray.Empty.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrAffectedAbsences;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAffectedUser;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAffectedUserIdentifier;

		/// <summary>
		/// Starts as SellenorDateTime.InvalidDateTime, so a record never given a date can be told
		/// apart from one that was.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datApplicationDate;

		/// <summary>
		/// The policies are held as strings, not relation elements, so no lookup or reference
		/// tracking happens for them in this class.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAppliedPolicyOneTime;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAppliedPolicyPeriodic;

		private static SellenorRFLSchema _schema;

		public SellenorWStringArray AffectedAbsences
		{
			get
			{
				return this.m_warrAffectedAbsences;
			}
			set
			{
				// SetChanged gets the previous array before the field is replaced; assigning first
				// would lose the old value.
				base.SetChanged(AppliedPolicy.MemberSchema.AffectedAbsences, this.m_warrAffectedAbsences, value);
				this.m_warrAffectedAbsences = value;
			}
		}

		public string AffectedUser
		{
			get
			{
				return this.m_wstrAffectedUser;
			}
			set
			{
				base.SetChanged(AppliedPolicy.MemberSchema.AffectedUser, this.m_wstrAffectedUser, value);
				this.m_wstrAffectedUser = value;
			}
		}

		public string AffectedUserIdentifier
		{
			get
			{
				return this.m_wstrAffectedUserIdentifier;
			}
			set
			{
				base.SetChanged(AppliedPolicy.MemberSchema.AffectedUserIdentifier, this.m_wstrAffectedUserIdentifier, value);
				this.m_wstrAffectedUserIdentifier = value;
			}
		}

		public SellenorDateTime ApplicationDate
		{
			get
			{
				return this.m_datApplicationDate;
			}
			set
			{
				base.SetChanged(AppliedPolicy.MemberSchema.ApplicationDate, this.m_datApplicationDate, value);
				this.m_datApplicationDate = value;
			}
		}

		public string AppliedPolicyOneTime
		{
			get
			{
				return this.m_wstrAppliedPolicyOneTime;
			}
			set
			{
				base.SetChanged(AppliedPolicy.MemberSchema.AppliedPolicyOneTime, this.m_wstrAppliedPolicyOneTime, value);
				this.m_wstrAppliedPolicyOneTime = value;
			}
		}

		public string AppliedPolicyPeriodic
		{
			get
			{
				return this.m_wstrAppliedPolicyPeriodic;
			}
			set
			{
				base.SetChanged(AppliedPolicy.MemberSchema.AppliedPolicyPeriodic, this.m_wstrAppliedPolicyPeriodic, value);
				this.m_wstrAppliedPolicyPeriodic = value;
			}
		}

		public AppliedPolicy()
		{
			// Strings start empty rather than null, and the date starts invalid.
			this.m_warrAffectedAbsences = SellenorWStringArray.Empty;
			this.m_wstrAffectedUser = "";
			this.m_wstrAffectedUserIdentifier = "";
			this.m_datApplicationDate = SellenorDateTime.InvalidDateTime;
			this.m_wstrAppliedPolicyOneTime = "";
			this.m_wstrAppliedPolicyPeriodic = "";
		}

		public AppliedPolicy(AppliedPolicy other) : base(other)
		{
			// Copies all six fields from the source after the base copy constructor has run.
			this.m_warrAffectedAbsences = other.m_warrAffectedAbsences;
			this.m_wstrAffectedUser = other.m_wstrAffectedUser;
			this.m_wstrAffectedUserIdentifier = other.m_wstrAffectedUserIdentifier;
			this.m_datApplicationDate = other.m_datApplicationDate;
			this.m_wstrAppliedPolicyOneTime = other.m_wstrAppliedPolicyOneTime;
			this.m_wstrAppliedPolicyPeriodic = other.m_wstrAppliedPolicyPeriodic;
		}

		/// <summary>
		/// Creates the schema with class key appol on first call. Its members are registered only
		/// when ignoreInitialization is false and Complete is unset.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (AppliedPolicy._schema == null)
			{
				AppliedPolicy._schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(AppliedPolicy.CreateRFL), "appol", "AppliedPolicy", "urn:schemas:group-ag:content-classes:appliedpolicy", "AppliedPolicy", typeof(AppliedPolicy).Namespace);
			}
			if (!ignoreInitialization && !AppliedPolicy._schema.Complete)
			{
				// Requesting the parent with false completes the SellenorDBEntityClerk schema
				// before this one.
				AppliedPolicy._schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
				AppliedPolicy._schema.Tags["classkey"] = "appol";
				AppliedPolicy.MemberSchema.AffectedAbsences = AppliedPolicy._schema.AddSchemaElement(typeof(SellenorWStringArray), "AffectedAbsences", 0L);
				// The tags name CR LF as the split character for the list and add a multiline edit
				// hint. They are metadata on the element and change nothing in this class.
				AppliedPolicy.MemberSchema.AffectedAbsences.Tags["splitchar"] = "\r\n";
				AppliedPolicy.MemberSchema.AffectedAbsences.Tags["EditHint"] = "MULTILINE";
				AppliedPolicy.MemberSchema.AffectedUser = AppliedPolicy._schema.AddSchemaElement(typeof(string), "AffectedUser", 0L);
				AppliedPolicy.MemberSchema.AffectedUserIdentifier = AppliedPolicy._schema.AddSchemaElement(typeof(string), "AffectedUserIdentifier", 0L);
				AppliedPolicy.MemberSchema.ApplicationDate = AppliedPolicy._schema.AddSchemaElement(typeof(SellenorDateTime), "ApplicationDate", 0L);
				// Registered as plain strings matching the fields, with no relation tags or
				// opposite reference.
				AppliedPolicy.MemberSchema.AppliedPolicyOneTime = AppliedPolicy._schema.AddSchemaElement(typeof(string), "AppliedPolicyOneTime", 0L);
				AppliedPolicy.MemberSchema.AppliedPolicyPeriodic = AppliedPolicy._schema.AddSchemaElement(typeof(string), "AppliedPolicyPeriodic", 0L);
				// Set last, so the members are added only once.
				AppliedPolicy._schema.Complete = true;
			}
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return AppliedPolicy.GetRFLClassSchema(false);
			}
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			AppliedPolicy.InitSchema(ignoreInitialization);
			return AppliedPolicy._schema;
		}

		/// <summary>
		/// Reads the static field without InitSchema, so ClassSchema or GetRFLClassSchema must have
		/// run first.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				return AppliedPolicy._schema;
			}
		}

		/// <summary>
		/// Builds the copy through CloneRFL and the copy constructor, then casts it back.
		/// </summary>
		public AppliedPolicy Clone()
		{
			return (AppliedPolicy)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AppliedPolicy(this);
		}

		/// <summary>
		/// Factory given to the schema for creating blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new AppliedPolicy();
		}
	}
}
