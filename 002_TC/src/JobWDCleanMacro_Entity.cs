/*
 * Describes a clean-macro job as a persisted entity: a detect-only flag plus two single
 * references, one to an attachment filter and one to an engine. References are held as long object
 * ids and turned back into objects through Contexts on every read. A static schema, built on first
 * full request, lists these members and their relation tags. Every setter hands the old and new
 * value to SetChanged with the matching MemberSchema element before storing, and those elements
 * exist only once the schema has been completed.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// Clean Macro Job
	/// </summary>
	public partial class JobWDCleanMacro : JobBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnDetectOnly;
		/// <summary>
		/// Object id of the attachment filter, or 0 when none is set; both the object and the
		/// _RefID property read and write this one field.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_refAttachmentFilter;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_refEngine;

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Works in two phases: the schema object is always ensured first, and the parent, tags and
		/// member elements are added only when ignoreInitialization is false.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null) 
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "jowdcm", "JobWDCleanMacro", "urn:schemas:group-ag:content-classes:jobwdcleanmacro", "JobWDCleanMacro", typeof(JobWDCleanMacro).Namespace);
			}

			if (ignoreInitialization) return;
			// Complete is set as the last step, so once a full run has finished, later calls
			// return here and no element is added twice.
			if (_schema.Complete) return;

			_schema.Parent = JobBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "jowdcm";

			MemberSchema.DetectOnly = _schema.AddSchemaElement(typeof(bool), "DetectOnly");
			// The target schema is requested with true, which only ensures that
			// FPSlamaAttaWDMacro's schema object exists; its own members are not built by this
			// call.
			MemberSchema.AttachmentFilter = _schema.AddRelationSchemaElement(typeof(TC.FPSlamaAttaWDMacro), "AttachmentFilter_RefID", TC.FPSlamaAttaWDMacro.GetRFLClassSchema(true), "JobCleanMacro");
			MemberSchema.AttachmentFilter.Tags["oppositereferencename"] = "JobCleanMacro";
			MemberSchema.AttachmentFilter.Tags["gemini::containment"] = "true";
			MemberSchema.AttachmentFilter.Tags["gemini::reftype"] = "single";
			MemberSchema.AttachmentFilter.Tags["gemini::reversereftype"] = "single";

			// The tags mark this side as single and the reverse side, named CleanJobs, as multi,
			// so one engine can be the target of several clean jobs.
			MemberSchema.Engine = _schema.AddRelationSchemaElement(typeof(TC.EPOfficeAnalyzer), "Engine_RefID", TC.EPOfficeAnalyzer.GetRFLClassSchema(true), "CleanJobs");
			MemberSchema.Engine.Tags["oppositereferencename"] = "CleanJobs";
			MemberSchema.Engine.Tags["gemini::reftype"] = "single";
			MemberSchema.Engine.Tags["gemini::reversereftype"] = "multi";

			_schema.Complete = true;
		}

		public bool DetectOnly
		{
			get
			{
				return (this.m_blnDetectOnly);
			}
			set
			{
				// SetChanged is called before the assignment so it still receives the previous
				// value; swapping the two lines would pass the new value as both old and new.
				this.SetChanged(MemberSchema.DetectOnly, this.m_blnDetectOnly, value);
				this.m_blnDetectOnly = value;
			}
		}

		public TC.FPSlamaAttaWDMacro AttachmentFilter
		{
			get
			{
				// Nothing is cached: each read resolves the stored id again in this instance's
				// DBContext.
				return Contexts.GetInstance<TC.FPSlamaAttaWDMacro>(this.DBContext, this.m_refAttachmentFilter);
			}
			set
			{
				// The object is reduced to its id, after which the change is recorded exactly as
				// the AttachmentFilter_RefID setter would record it.
				long setId = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.AttachmentFilter, this.m_refAttachmentFilter, setId);
				m_refAttachmentFilter = setId;
			}
		}
		public long AttachmentFilter_RefID
		{
			get
			{
				return m_refAttachmentFilter;
			}
			set
			{
				this.SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, value);
				m_refAttachmentFilter = value;
			}
		}

		public TC.EPOfficeAnalyzer Engine
		{
			get
			{
				return Contexts.GetInstance<TC.EPOfficeAnalyzer>(this.DBContext, this.m_refEngine);
			}
			set
			{
				long setId = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.Engine, this.m_refEngine, setId);
				m_refEngine = setId;
			}
		}
		public long Engine_RefID
		{
			get
			{
				return m_refEngine;
			}
			set
			{
				this.SetChanged(MemberSchema.Engine, m_refEngine, value);
				m_refEngine = value;
			}
		}

		public JobWDCleanMacro() : base()
		{
			m_blnDetectOnly = false; 
			m_refAttachmentFilter = 0; 
			m_refEngine = 0; 
		}

		/// <summary>
		/// Only the flag is copied; the two reference ids keep the field default of 0, so a clone
		/// points at no filter or engine.
		/// </summary>
		public JobWDCleanMacro(JobWDCleanMacro other) : base(other)
		{
			m_blnDetectOnly = other.m_blnDetectOnly; 
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			// Forces a full build of the schema, whereas Schema below returns the static field as
			// it currently stands.
			get { return GetRFLClassSchema(false); }
		}
	
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{ 
			InitSchema(ignoreInitialization);
			return _schema;
		}
	
		public override SellenorRFLSchema Schema
		{ 
			get { return _schema; }
		}

		/// <summary>
		/// Hides the base Clone and casts the result of the virtual CloneRFL, which here constructs
		/// a JobWDCleanMacro.
		/// </summary>
		public new JobWDCleanMacro Clone()
		{
			return (JobWDCleanMacro) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new JobWDCleanMacro(this);
		}

		/// <summary>
		/// Passed to SellenorRFLSchema.Create so the schema can construct empty instances through
		/// the parameterless constructor.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobWDCleanMacro();
		}

		/// <summary>
		/// this classes member schema
		/// </summary>
		public new class MemberSchema : JobBase.MemberSchema
		{
			public static SellenorRFLSchemaElement DetectOnly { get; internal set; }
			public static SellenorRFLSchemaElement AttachmentFilter { get; internal set; }
			public static SellenorRFLSchemaElement Engine { get; internal set; }
			
		}
	}
}
