/*
 * Describes a mail-size job as a persisted entity with a recipients flag, a long MaxSize value and
 * a single ActionSequence reference stored as an object id. The static schema is created on first
 * request and completed when it is requested with ignoreInitialization set to false. Completing it
 * adds the JobBase parent, the three member elements and the relation tags. Setters report old and
 * new values to SetChanged with those elements, and the reference getter resolves the id through
 * Contexts in the instance's DBContext.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Mail Size Job
	/// </summary>
	public partial class JobWDMailSize : JobBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnConsiderRecipients;
		/// <summary>
		/// Plain long value with no range check in the setter; it starts at 0 in the default
		/// constructor.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_lngMaxSize;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_refASSizeRestriction;

		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null) 
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "jowdms", "JobWDMailSize", "urn:schemas:group-ag:content-classes:jobwdmailsize", "JobWDMailSize", typeof(JobWDMailSize).Namespace);
			}

			// With true, only the schema object is guaranteed to exist, and parent, tags and
			// elements are skipped.
			if (ignoreInitialization) return;
			if (_schema.Complete) return;

			_schema.Parent = JobBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "jowdms";

			MemberSchema.ConsiderRecipients = _schema.AddSchemaElement(typeof(bool), "ConsiderRecipients");
			// Registered as a plain typed element, unlike the reference below, which is added as a
			// relation to ActionSequence.
			MemberSchema.MaxSize = _schema.AddSchemaElement(typeof(long), "MaxSize");
			// The reverse member on ActionSequence is named WDMailSize; the related schema is only
			// ensured here, not completed.
			MemberSchema.ASSizeRestriction = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASSizeRestriction_RefID", TC.ActionSequence.GetRFLClassSchema(true), "WDMailSize");
			MemberSchema.ASSizeRestriction.Tags["aggregate"] = "aggregate";
			MemberSchema.ASSizeRestriction.Tags["XOR"] = "ActionSequence_group1";
			MemberSchema.ASSizeRestriction.Tags["oppositereferencename"] = "WDMailSize";
			MemberSchema.ASSizeRestriction.Tags["poco"] = "custom_impl";
			MemberSchema.ASSizeRestriction.Tags["gemini::containment"] = "true";
			MemberSchema.ASSizeRestriction.Tags["gemini::reftype"] = "single";
			MemberSchema.ASSizeRestriction.Tags["gemini::reversereftype"] = "single";

			_schema.Complete = true;
		}

		public bool ConsiderRecipients
		{
			get
			{
				return (this.m_blnConsiderRecipients);
			}
			set
			{
				this.SetChanged(MemberSchema.ConsiderRecipients, this.m_blnConsiderRecipients, value);
				this.m_blnConsiderRecipients = value;
			}
		}

		public long MaxSize
		{
			get
			{
				return this.m_lngMaxSize;
			}
			set
			{
				// Old value first, then the store, so SetChanged sees the previous MaxSize; an
				// equal value is still passed to SetChanged.
				this.SetChanged(MemberSchema.MaxSize, this.m_lngMaxSize, value);
				this.m_lngMaxSize = value;
			}
		}

		public TC.ActionSequence ASSizeRestriction
		{
			get
			{
				// With the id at 0, what is returned depends on Contexts.GetInstance; this getter
				// adds no check of its own.
				return Contexts.GetInstance<TC.ActionSequence>(this.DBContext, this.m_refASSizeRestriction);
			}
			set
			{
				// The object setter and ASSizeRestriction_RefID both end up writing the same field
				// under the same element.
				long setId = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.ASSizeRestriction, this.m_refASSizeRestriction, setId);
				m_refASSizeRestriction = setId;
			}
		}
		public long ASSizeRestriction_RefID
		{
			get
			{
				return m_refASSizeRestriction;
			}
			set
			{
				this.SetChanged(MemberSchema.ASSizeRestriction, m_refASSizeRestriction, value);
				m_refASSizeRestriction = value;
			}
		}

		public JobWDMailSize() : base()
		{
			m_blnConsiderRecipients = false; 
			m_lngMaxSize = 0; 
			m_refASSizeRestriction = 0; 
		}

		/// <summary>
		/// Copies the flag and MaxSize but not the reference id, so the copy has
		/// ASSizeRestriction_RefID at 0.
		/// </summary>
		public JobWDMailSize(JobWDMailSize other) : base(other)
		{
			m_blnConsiderRecipients = other.m_blnConsiderRecipients; 
			m_lngMaxSize = other.m_lngMaxSize; 
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			get { return GetRFLClassSchema(false); }
		}
	
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{ 
			// Passing false here makes sure that the MemberSchema elements used by the setters are
			// assigned.
			InitSchema(ignoreInitialization);
			return _schema;
		}
	
		public override SellenorRFLSchema Schema
		{ 
			get { return _schema; }
		}

		public new JobWDMailSize Clone()
		{
			// Typed clone built through the copy constructor by way of CloneRFL.
			return (JobWDMailSize) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new JobWDMailSize(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new JobWDMailSize();
		}

		/// <summary>
		/// this classes member schema
		/// </summary>
		public new class MemberSchema : JobBase.MemberSchema
		{
			/// <summary>
			/// Assigned by InitSchema on a full run and used as keys by the matching setters.
			/// </summary>
			public static SellenorRFLSchemaElement ConsiderRecipients { get; internal set; }
			public static SellenorRFLSchemaElement MaxSize { get; internal set; }
			public static SellenorRFLSchemaElement ASSizeRestriction { get; internal set; }
			
		}
	}
}
