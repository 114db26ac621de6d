/*
 * Describes a job entity with two flags and three single references, each stored as a long object
 * id: an ActionSequence restriction, an archive FPSlama and a main FPSlama. Reference getters
 * resolve the id through Contexts in the instance's DBContext on each read. Object setters convert
 * their argument to an id first, so they share the recording path of the matching _RefID setters.
 * A static schema is created lazily, and its member elements, parent and tags are filled in only
 * on a request made with ignoreInitialization set to false. Every setter passes the old and new
 * value to SetChanged before storing.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	public partial class JobWDFP : JobBase
	{
		/// <summary>
		/// Flag fields start false in the default constructor and are the only state the copy
		/// constructor carries over.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnIgnoreLinkedAttachments;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Boolean m_blnSearchInArchives;
		/// <summary>
		/// The three reference ids below default to 0, meaning no object has been set.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_refASFPRestriction;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_refArchiveSlama;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int64 m_refFPSlama;

		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Setting ignoreInitialization to true makes this only ensure the schema object; false
		/// also links the JobBase schema as parent and adds the member elements.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null) 
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "jowdfp", "JobWDFP", "urn:schemas:group-ag:content-classes:jobwdfp", "JobWDFP", typeof(JobWDFP).Namespace);
			}

			// Related classes ask for this schema with true, which returns before any member
			// element is built.
			if (ignoreInitialization) return;
			if (_schema.Complete) return;

			// The parent schema is requested with false, so JobBase's schema is fully built before
			// this one is completed.
			_schema.Parent = JobBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "jowdfp";

			MemberSchema.IgnoreLinkedAttachments = _schema.AddSchemaElement(typeof(bool), "IgnoreLinkedAttachments");
			MemberSchema.SearchInArchives = _schema.AddSchemaElement(typeof(bool), "SearchInArchives");
			// Relation elements are keyed by the _RefID property name, which is the property that
			// reads and writes the stored id directly.
			MemberSchema.ASFPRestriction = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASFPRestriction_RefID", TC.ActionSequence.GetRFLClassSchema(true), "WDFP");
			MemberSchema.ASFPRestriction.Tags["aggregate"] = "aggregate";
			// Shares the XOR group value ActionSequence_group1 with the ActionSequence references
			// of JobWDFPSize and JobWDMailSize.
			MemberSchema.ASFPRestriction.Tags["XOR"] = "ActionSequence_group1";
			MemberSchema.ASFPRestriction.Tags["oppositereferencename"] = "WDFP";
			MemberSchema.ASFPRestriction.Tags["poco"] = "custom_impl";
			MemberSchema.ASFPRestriction.Tags["gemini::containment"] = "true";
			MemberSchema.ASFPRestriction.Tags["gemini::reftype"] = "single";
			MemberSchema.ASFPRestriction.Tags["gemini::reversereftype"] = "single";

			// ArchiveSlama and FPSlama both target FPSlama but use different reverse names,
			// WDFPArch and JobWD, so the two links stay separate on the FPSlama side.
			MemberSchema.ArchiveSlama = _schema.AddRelationSchemaElement(typeof(TC.FPSlama), "ArchiveSlama_RefID", TC.FPSlama.GetRFLClassSchema(true), "WDFPArch");
			MemberSchema.ArchiveSlama.Tags["oppositereferencename"] = "WDFPArch";
			// Of the two FPSlama links, only this one is tagged for containment; FPSlama is tagged
			// as an aggregate instead.
			MemberSchema.ArchiveSlama.Tags["gemini::containment"] = "true";
			MemberSchema.ArchiveSlama.Tags["gemini::reftype"] = "single";
			MemberSchema.ArchiveSlama.Tags["gemini::reversereftype"] = "single";

			MemberSchema.FPSlama = _schema.AddRelationSchemaElement(typeof(TC.FPSlama), "FPSlama_RefID", TC.FPSlama.GetRFLClassSchema(true), "JobWD");
			MemberSchema.FPSlama.Tags["aggregate"] = "aggregate";
			MemberSchema.FPSlama.Tags["gemini::reftype"] = "single";
			MemberSchema.FPSlama.Tags["gemini::reversereftype"] = "single";

			// Reached only after every element and tag has been added; from then on, any further
			// call returns at the Complete check.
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
				// The old value is read from the field before it is overwritten, which is the
				// order SetChanged needs.
				this.SetChanged(MemberSchema.IgnoreLinkedAttachments, this.m_blnIgnoreLinkedAttachments, value);
				this.m_blnIgnoreLinkedAttachments = value;
			}
		}

		public bool SearchInArchives
		{
			get
			{
				return (this.m_blnSearchInArchives);
			}
			set
			{
				this.SetChanged(MemberSchema.SearchInArchives, this.m_blnSearchInArchives, value);
				this.m_blnSearchInArchives = value;
			}
		}

		public TC.ActionSequence ASFPRestriction
		{
			get
			{
				return Contexts.GetInstance<TC.ActionSequence>(this.DBContext, this.m_refASFPRestriction);
			}
			set
			{
				// GetObjectID turns the object into its id; the getter reverses this step through
				// GetInstance with the same DBContext.
				long setId = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.ASFPRestriction, this.m_refASFPRestriction, setId);
				m_refASFPRestriction = setId;
			}
		}
		public long ASFPRestriction_RefID
		{
			get
			{
				return m_refASFPRestriction;
			}
			set
			{
				// Writes the id with no lookup, so an id can be set without loading the
				// ActionSequence; the change is recorded under the same element as the object
				// setter uses.
				this.SetChanged(MemberSchema.ASFPRestriction, m_refASFPRestriction, value);
				m_refASFPRestriction = value;
			}
		}

		public TC.FPSlama ArchiveSlama
		{
			get
			{
				return Contexts.GetInstance<TC.FPSlama>(this.DBContext, this.m_refArchiveSlama);
			}
			set
			{
				long setId = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.ArchiveSlama, this.m_refArchiveSlama, setId);
				m_refArchiveSlama = setId;
			}
		}
		public long ArchiveSlama_RefID
		{
			get
			{
				return m_refArchiveSlama;
			}
			set
			{
				this.SetChanged(MemberSchema.ArchiveSlama, m_refArchiveSlama, value);
				m_refArchiveSlama = value;
			}
		}

		public TC.FPSlama FPSlama
		{
			get
			{
				// FPSlama and ArchiveSlama resolve independently, so they can point at the same
				// FPSlama or at two different ones.
				return Contexts.GetInstance<TC.FPSlama>(this.DBContext, this.m_refFPSlama);
			}
			set
			{
				long setId = Contexts.GetObjectID(value);
				this.SetChanged(MemberSchema.FPSlama, this.m_refFPSlama, setId);
				m_refFPSlama = setId;
			}
		}
		public long FPSlama_RefID
		{
			get
			{
				return m_refFPSlama;
			}
			set
			{
				this.SetChanged(MemberSchema.FPSlama, m_refFPSlama, value);
				m_refFPSlama = value;
			}
		}

		public JobWDFP() : base()
		{
			m_blnIgnoreLinkedAttachments = false; 
			m_blnSearchInArchives = false; 
			m_refASFPRestriction = 0; 
			m_refArchiveSlama = 0; 
			m_refFPSlama = 0; 
		}

		/// <summary>
		/// Only the two flags are copied; the three reference ids stay at 0 in the copy.
		/// </summary>
		public JobWDFP(JobWDFP other) : base(other)
		{
			m_blnIgnoreLinkedAttachments = other.m_blnIgnoreLinkedAttachments; 
			m_blnSearchInArchives = other.m_blnSearchInArchives; 
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			// Callers that need the MemberSchema elements should use this or
			// GetRFLClassSchema(false), since both complete the schema.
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

		public new JobWDFP Clone()
		{
			// The cast holds because CloneRFL here returns new JobWDFP(this).
			return (JobWDFP) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new JobWDFP(this);
		}

		private static SellenorReflection CreateRFL()
		{
			// Factory handed to SellenorRFLSchema.Create for building blank instances.
			return new JobWDFP();
		}

		/// <summary>
		/// this classes member schema
		/// </summary>
		public new class MemberSchema : JobBase.MemberSchema
		{
			/// <summary>
			/// These static elements remain unset until InitSchema has run with
			/// ignoreInitialization false.
			/// </summary>
			public static SellenorRFLSchemaElement IgnoreLinkedAttachments { get; internal set; }
			public static SellenorRFLSchemaElement SearchInArchives { get; internal set; }
			public static SellenorRFLSchemaElement ASFPRestriction { get; internal set; }
			public static SellenorRFLSchemaElement ArchiveSlama { get; internal set; }
			public static SellenorRFLSchemaElement FPSlama { get; internal set; }
			
		}
	}
}
