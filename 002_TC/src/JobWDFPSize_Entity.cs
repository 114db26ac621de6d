/*
 * Describes a file-size job as a persisted entity holding a flag for linked attachments, a single
 * ActionSequence reference stored as an object id, and a one-to-one link to an FPSlamaSize. The
 * FPSlamaSize link has no field on this class: it is found by querying for the FPSlamaSize whose
 * Job member holds this job's ObjectID, and it is changed by writing that member on the other
 * object. The static schema is built once on a full request. Each setter records its change
 * through SetChanged before storing the value.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	public partial class JobWDFPSize : JobBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnIgnoreLinkedAttachments;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_refASSizeRestriction;

		private static SellenorRFLSchema _schema = null;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null) 
			{
				// The short key passed here is also written as the classkey tag once the schema is
				// completed.
				_schema = SellenorRFLSchema.Create(CreateRFL, "jowdfs", "JobWDFPSize", "urn:schemas:group-ag:content-classes:jobwdfpsize", "JobWDFPSize", typeof(JobWDFPSize).Namespace);
			}

			if (ignoreInitialization) return;
			if (_schema.Complete) return;

			_schema.Parent = JobBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "jowdfs";

			MemberSchema.IgnoreLinkedAttachments = _schema.AddSchemaElement(typeof(bool), "IgnoreLinkedAttachments");
			// ActionSequence's schema is only ensured, not completed; the reverse member on
			// ActionSequence is named WDFPSize.
			MemberSchema.ASSizeRestriction = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASSizeRestriction_RefID", TC.ActionSequence.GetRFLClassSchema(true), "WDFPSize");
			MemberSchema.ASSizeRestriction.Tags["aggregate"] = "aggregate";
			// The same XOR value, ActionSequence_group1, is set on the ActionSequence references
			// of JobWDFP and JobWDMailSize as well.
			MemberSchema.ASSizeRestriction.Tags["XOR"] = "ActionSequence_group1";
			MemberSchema.ASSizeRestriction.Tags["oppositereferencename"] = "WDFPSize";
			MemberSchema.ASSizeRestriction.Tags["poco"] = "custom_impl";
			MemberSchema.ASSizeRestriction.Tags["gemini::containment"] = "true";
			MemberSchema.ASSizeRestriction.Tags["gemini::reftype"] = "single";
			MemberSchema.ASSizeRestriction.Tags["gemini::reversereftype"] = "single";

			// A pure relation adds no _RefID column here; the link lives on FPSlamaSize's Job
			// member, which is why no field backs FPSlamasSize.
			MemberSchema.FPSlamasSize = _schema.AddPureRelationElement("FPSlamasSize", TC.FPSlamaSize.GetRFLClassSchema(true), "Job", string.Empty);
			MemberSchema.FPSlamasSize.Tags["gemini::reftype"] = "single";
			MemberSchema.FPSlamasSize.Tags["gemini::reversereftype"] = "single";

			_schema.Complete = true;
		}

		public bool IgnoreLinkedAttachments
		{
			get
			{
				return (this.m_blnIgnoreLinkedAttachments);
			}
			set
			{
				this.SetChanged(MemberSchema.IgnoreLinkedAttachments, this.m_blnIgnoreLinkedAttachments, value);
				this.m_blnIgnoreLinkedAttachments = value;
			}
		}

		public TC.ActionSequence ASSizeRestriction
		{
			get
			{
				// Returns whatever the stored id resolves to in DBContext, with no caching between
				// reads.
				return Contexts.GetInstance<TC.ActionSequence>(this.DBContext, this.m_refASSizeRestriction);
			}
			set
			{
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

		public TC.FPSlamaSize FPSlamasSize
		{
			get
			{
				// Looks up the FPSlamaSize whose Job member equals this.ObjectID, so the answer
				// depends on the other object's state, not on anything stored here.
				return Contexts.GetInstanceFrom<TC.FPSlamaSize>(this.DBContext, TC.FPSlamaSize.MemberSchema.Job, this.ObjectID);
			}
			set
			{
				// Example: if A is linked and B is assigned, A.Job becomes null and then B.Job
				// becomes this; assigning A again skips the detach and only resets A.Job.
				TC.FPSlamaSize oldTarget = this.FPSlamasSize;
				if (oldTarget != value && oldTarget != null)
				{
					oldTarget.Job = null;
				}
				// Assigning null only detaches the old target; this job's own fields are never
				// touched by this setter.
				if (value != null)
				{
					value.Job = this;
				}
			}
		}

		public JobWDFPSize() : base()
		{
			m_blnIgnoreLinkedAttachments = false; 
			m_refASSizeRestriction = 0; 
		}

		/// <summary>
		/// The reference id is not copied, so a clone starts with ASSizeRestriction_RefID at 0.
		/// </summary>
		public JobWDFPSize(JobWDFPSize other) : base(other)
		{
			m_blnIgnoreLinkedAttachments = other.m_blnIgnoreLinkedAttachments; 
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			get { return GetRFLClassSchema(false); }
		}
	
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{ 
			InitSchema(ignoreInitialization);
			return _schema;
		}
	
		public override SellenorRFLSchema Schema
		{ 
			// Returns the static field without building it, unlike ClassSchema.
			get { return _schema; }
		}

		public new JobWDFPSize Clone()
		{
			// Typed wrapper over CloneRFL, which builds the copy through the copy constructor.
			return (JobWDFPSize) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new JobWDFPSize(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new JobWDFPSize();
		}

		/// <summary>
		/// this classes member schema
		/// </summary>
		public new class MemberSchema : JobBase.MemberSchema
		{
			public static SellenorRFLSchemaElement IgnoreLinkedAttachments { get; internal set; }
			public static SellenorRFLSchemaElement ASSizeRestriction { get; internal set; }
			public static SellenorRFLSchemaElement FPSlamasSize { get; internal set; }
			
		}
	}
}
