/*
 * Declares the EPPdfCrypt2 entity, an ExternalProgram subtype, and builds its reflection schema
 * lazily in one static field that all instances share. Two flags live in private fields and report
 * every assignment through SetChanged. Three job collections are not stored here; each get queries
 * the jobs whose Engine member holds this ObjectID. The key manager and certificate store are held
 * only as long object IDs and resolved to objects on each read. The static MemberSchema elements
 * that the setters pass to SetChanged are assigned only inside InitSchema, which runs only after a
 * call to GetRFLClassSchema(false) or ClassSchema.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;




namespace TC
{
	/// <summary>
	/// External Program EPPdfCrypt2
	/// </summary>
	public class EPPdfCrypt2 : ExternalProgram
	{
		/// <summary>
		/// Backing fields for the two flags; the default constructor sets both to false.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnAllowSigning;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnBlockExternalLinks;
		/// <summary>
		/// Object IDs of the referenced EPKMS and EPWinCert, not the objects themselves; the
		/// default constructor sets them to 0.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refKeyManager;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refWinCertStore;
		/// <summary>
		/// One schema per class, created on the first InitSchema call and reused by every later
		/// call.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Runs in two stages: the schema object is created at most once, but its elements are
		/// added only when ignoreInitialization is false and Complete is not yet set.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// With ignoreInitialization true, only this step runs and the schema is returned with
			// no elements.
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "epcrpdf2", "EPPdfCrypt2", "urn:schemas:group-ag:content-classes:eppdfcrypt2", "EPPdfCrypt2", typeof(EPPdfCrypt2).Namespace);
			// Complete is set only after every element is added, so a completed schema is never
			// filled a second time.
			if (!(ignoreInitialization || _schema.Complete))
			{
				// Passing false makes the ExternalProgram schema fully built before this one is
				// linked to it.
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "epcrpdf2";
				_schema.Tags["language"] = "lss";
				MemberSchema.AllowSigning = _schema.AddSchemaElement(typeof(Boolean), "AllowSigning", 0L);
				MemberSchema.BlockExternalLinks = _schema.AddSchemaElement(typeof(Boolean), "BlockExternalLinks", 0L);
				// A pure relation adds no column to this class; the collection is found through
				// the Engine member of JobPdfCrypt2. The tags give many jobs per engine and one
				// engine per job.
				MemberSchema.Jobs = _schema.AddPureRelationElement("Jobs", JobPdfCrypt2.GetRFLClassSchema(true), "Engine", String.Empty);
				MemberSchema.Jobs.Tags["gemini::generated"] = "true";
				MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";
				MemberSchema.Jobs.Tags["gemini::reversereftype"] = "single";
				// Related schemas are fetched with true, so building this schema does not start
				// the full build of each related schema.
				MemberSchema.JobsSigEnc = _schema.AddPureRelationElement("JobsSigEnc", JobPdfCryptSigEnc.GetRFLClassSchema(true), "Engine", String.Empty);
				MemberSchema.JobsSigEnc.Tags["gemini::generated"] = "true";
				MemberSchema.JobsSigEnc.Tags["gemini::reftype"] = "multi";
				MemberSchema.JobsSigEnc.Tags["gemini::reversereftype"] = "single";
				MemberSchema.JobsVer = _schema.AddPureRelationElement("JobsVer", JobPdfCryptVer.GetRFLClassSchema(true), "Engine", String.Empty);
				MemberSchema.JobsVer.Tags["gemini::generated"] = "true";
				MemberSchema.JobsVer.Tags["gemini::reftype"] = "multi";
				MemberSchema.JobsVer.Tags["gemini::reversereftype"] = "single";
				// Stored in the KeyManager_RefID column. Single here and multi in reverse, so
				// several EPPdfCrypt2 objects may point to the same EPKMS.
				MemberSchema.KeyManager = _schema.AddRelationSchemaElement(typeof(EPKMS), "KeyManager_RefID", EPKMS.GetRFLClassSchema(true), "REVERSEREF_EPPdfCrypt2_KeyManager");
				MemberSchema.KeyManager.Tags["gemini::reftype"] = "single";
				MemberSchema.KeyManager.Tags["gemini::reversereftype"] = "multi";
				MemberSchema.WinCertStore = _schema.AddRelationSchemaElement(typeof(EPWinCert), "WinCertStore_RefID", EPWinCert.GetRFLClassSchema(true), "REVERSEREF_EPPdfCrypt2_WinCertStore");
				MemberSchema.WinCertStore.Tags["gemini::reftype"] = "single";
				MemberSchema.WinCertStore.Tags["gemini::reversereftype"] = "multi";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Class member reflection
		/// </summary>
		public class MemberSchema : ExternalProgram.MemberSchema
		{
			/// <summary>
			/// Schema element for member <see cref="AllowSigning"/>
			/// </summary>
			public static SellenorRFLSchemaElement AllowSigning { get; internal set; }
			/// <summary>
			/// Schema element for member <see cref="BlockExternalLinks"/>
			/// </summary>
			public static SellenorRFLSchemaElement BlockExternalLinks { get; internal set; }
			/// <summary>
			/// Relational member schema element
			/// </summary>
			public static SellenorRFLSchemaElement Jobs { get; internal set; }
			/// <summary>
			/// Relational member schema element
			/// </summary>
			public static SellenorRFLSchemaElement JobsSigEnc { get; internal set; }
			/// <summary>
			/// Relational member schema element
			/// </summary>
			public static SellenorRFLSchemaElement JobsVer { get; internal set; }
			/// <summary>
			/// Schema element for member <see cref="KeyManager"/>
			/// </summary>
			public static SellenorRFLSchemaElement KeyManager { get; internal set; }
			/// <summary>
			/// Schema element for member <see cref="WinCertStore"/>
			/// </summary>
			public static SellenorRFLSchemaElement WinCertStore { get; internal set; }
		}

		/// <summary>
		/// The field is read as the old value for SetChanged before it is overwritten. If the
		/// assignment came first, both the old and new arguments would hold the new value.
		/// </summary>
		public bool AllowSigning
		{
		  get { return m_blnAllowSigning; }
			set
			{
				SetChanged(MemberSchema.AllowSigning, m_blnAllowSigning, value);
				m_blnAllowSigning = value;
			}
		}
		public bool BlockExternalLinks
		{
		  get { return m_blnBlockExternalLinks; }
			set
			{
				SetChanged(MemberSchema.BlockExternalLinks, m_blnBlockExternalLinks, value);
				m_blnBlockExternalLinks = value;
			}
		}
		/// <summary>
		/// Nothing is cached; each get runs a fresh lookup by ObjectID through Contexts.
		/// </summary>
		public SellenorDBCollection<JobPdfCrypt2> Jobs
		{
			get
			{
				return Contexts.GetInstances<JobPdfCrypt2>(DBContext, TC.JobPdfCrypt2.MemberSchema.Engine, ObjectID);
			}
			// Set mode passes the whole collection as the new set of related jobs. JobsAdd and
			// JobsRemove use the same call with Add or Remove mode.
			set
			{
				Contexts.MaintainInstances<TC.JobPdfCrypt2>(DBContext, value, TC.JobPdfCrypt2.GetRFLClassSchema(true), TC.JobPdfCrypt2.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		public void JobsAdd(SellenorDBCollection<JobPdfCrypt2> others)
		{
			Contexts.MaintainInstances<TC.JobPdfCrypt2>(DBContext, others, TC.JobPdfCrypt2.GetRFLClassSchema(true), TC.JobPdfCrypt2.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void JobsRemove(SellenorDBCollection<JobPdfCrypt2> others)
		{
			Contexts.MaintainInstances<TC.JobPdfCrypt2>(DBContext, others, TC.JobPdfCrypt2.GetRFLClassSchema(true), TC.JobPdfCrypt2.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		/// <summary>
		/// Works like Jobs, but through the Engine member of JobPdfCryptSigEnc.
		/// </summary>
		public SellenorDBCollection<JobPdfCryptSigEnc> JobsSigEnc
		{
			get
			{
				return Contexts.GetInstances<JobPdfCryptSigEnc>(DBContext, TC.JobPdfCryptSigEnc.MemberSchema.Engine, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances<TC.JobPdfCryptSigEnc>(DBContext, value, TC.JobPdfCryptSigEnc.GetRFLClassSchema(true), TC.JobPdfCryptSigEnc.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		public void JobsSigEncAdd(SellenorDBCollection<JobPdfCryptSigEnc> others)
		{
			Contexts.MaintainInstances<TC.JobPdfCryptSigEnc>(DBContext, others, TC.JobPdfCryptSigEnc.GetRFLClassSchema(true), TC.JobPdfCryptSigEnc.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void JobsSigEncRemove(SellenorDBCollection<JobPdfCryptSigEnc> others)
		{
			Contexts.MaintainInstances<TC.JobPdfCryptSigEnc>(DBContext, others, TC.JobPdfCryptSigEnc.GetRFLClassSchema(true), TC.JobPdfCryptSigEnc.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		/// <summary>
		/// Works like Jobs, but through the Engine member of JobPdfCryptVer.
		/// </summary>
		public SellenorDBCollection<JobPdfCryptVer> JobsVer
		{
			get
			{
				return Contexts.GetInstances<JobPdfCryptVer>(DBContext, TC.JobPdfCryptVer.MemberSchema.Engine, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances<TC.JobPdfCryptVer>(DBContext, value, TC.JobPdfCryptVer.GetRFLClassSchema(true), TC.JobPdfCryptVer.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		public void JobsVerAdd(SellenorDBCollection<JobPdfCryptVer> others)
		{
			Contexts.MaintainInstances<TC.JobPdfCryptVer>(DBContext, others, TC.JobPdfCryptVer.GetRFLClassSchema(true), TC.JobPdfCryptVer.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void JobsVerRemove(SellenorDBCollection<JobPdfCryptVer> others)
		{
			Contexts.MaintainInstances<TC.JobPdfCryptVer>(DBContext, others, TC.JobPdfCryptVer.GetRFLClassSchema(true), TC.JobPdfCryptVer.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Remove);
		}
		/// <summary>
		/// The getter resolves m_refKeyManager to an EPKMS on every read. The setter stores only
		/// the ID returned by Contexts.GetObjectID.
		/// </summary>
		public EPKMS KeyManager
		{
			get
			{
				return Contexts.GetInstance<EPKMS>(DBContext, m_refKeyManager);
			}
			set
			{
				long valnew = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.KeyManager, m_refKeyManager, valnew);
				m_refKeyManager = valnew;
			}
		}
		/// <summary>
		/// A second view of the same field. It reports changes under the same KeyManager element,
		/// so either setter records the change the same way.
		/// </summary>
		public long KeyManager_RefID
		{
			get { return m_refKeyManager; }
			set
			{
				SetChanged(MemberSchema.KeyManager, m_refKeyManager, value);
				m_refKeyManager = value;
			}
		}
		/// <summary>
		/// Works like KeyManager, for the EPWinCert held in m_refWinCertStore.
		/// </summary>
		public EPWinCert WinCertStore
		{
			get
			{
				return Contexts.GetInstance<EPWinCert>(DBContext, m_refWinCertStore);
			}
			set
			{
				long valnew = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.WinCertStore, m_refWinCertStore, valnew);
				m_refWinCertStore = valnew;
			}
		}
		public long WinCertStore_RefID
		{
			get { return m_refWinCertStore; }
			set
			{
				SetChanged(MemberSchema.WinCertStore, m_refWinCertStore, value);
				m_refWinCertStore = value;
			}
		}


	#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public EPPdfCrypt2() : base()
		{
			// Sets the defaults explicitly: both flags off and both reference IDs 0.
			m_blnAllowSigning = false;
			m_blnBlockExternalLinks = false;
			m_refKeyManager = 0L;
			m_refWinCertStore = 0L;
		}

			
		/// <summary>
		/// Copy constructor
		/// </summary>
		public EPPdfCrypt2(EPPdfCrypt2 other) : base(other)
		{
			// Copies the two flags after the base copy constructor has run.
			m_blnAllowSigning = other.m_blnAllowSigning;
			m_blnBlockExternalLinks = other.m_blnBlockExternalLinks;
		}

		#endregion







		#region Meta

		/// <summary>
		/// Class Schema. This is the root of this class' reflection. If IgnoreInitialization is set, this is not guaranteed to be initialized.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Gets the RFLENTITYSCHEMA. If IgnoreInitialization is not set, the function guarantees that the reflection is fully initialized.
		/// </summary>
		/// <param name="ignoreInitialization"></param>
		/// <returns></returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// Returns the shared schema after InitSchema; with false, the schema is fully built on
			// return.
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Class member reflection accessor.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			// Returns the field without calling InitSchema, so it reflects whatever state the
			// schema is in at that moment.
			get { return _schema; }
		}
		#endregion

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public new EPPdfCrypt2 Clone()
		{
			// Hides the base Clone with a typed result. The cast holds because CloneRFL below
			// always builds an EPPdfCrypt2.
			return (EPPdfCrypt2) CloneRFL();
		}

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			// Cloning goes through the copy constructor above.
			return new EPPdfCrypt2(this);
		}

		/// <summary>
		/// Passed to SellenorRFLSchema.Create as the factory, so the schema can create blank
		/// instances through the default constructor.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new EPPdfCrypt2();
		}

		#region Methods




		#region MemberMap

		#endregion MemberMap

		#endregion Methods

	} // class EPPdfCrypt2

} // namespace TC
