/*
 * Defines a job record with seven on/off options and four links to other records, and describes
 * its members in a reflection schema shared by all instances. InitSchema builds that schema in two
 * stages: on the first call it creates the schema object, and it adds the member elements only
 * when full initialization is requested and the schema is not yet marked complete. Each property
 * setter reports the old and new value to SetChanged before storing the new one. Links are stored
 * as numeric object IDs and turned back into objects through Contexts on each read. Clone and
 * CloneRFL go through the copy constructor, while CreateRFL gives the schema a way to make blank
 * instances.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	public class JobCryptProImport : JobBase
	{
		#region inner class MemberSchema

		/// <summary>
		/// Hides JobBase.MemberSchema with handles for this class's own members. The handles stay
		/// null until InitSchema runs a full build, and the setters below pass them to SetChanged.
		/// </summary>
		public new class MemberSchema : JobBase.MemberSchema
		{
            public static SellenorRFLSchemaElement ConvertMailToMIME { get; internal set; }
            public static SellenorRFLSchemaElement IgnoreFormatErrors { get; internal set; }
            public static SellenorRFLSchemaElement ImportPGP { get; internal set; }
            public static SellenorRFLSchemaElement ImportSMIME { get; internal set; }
            public static SellenorRFLSchemaElement SearchInArchives { get; internal set; }
            public static SellenorRFLSchemaElement UseKeyManager { get; internal set; }
            public static SellenorRFLSchemaElement UseWinCert { get; internal set; }
            public static SellenorRFLSchemaElement ASCryptProImportFailed { get; internal set; }
            public static SellenorRFLSchemaElement Config { get; internal set; }
            public static SellenorRFLSchemaElement KMSEngine { get; internal set; }
            public static SellenorRFLSchemaElement WinCertEngine { get; internal set; }
		};
		#endregion

		#region attributes

		/// <summary>
		/// The backing fields are hidden from the debugger, so their values are seen through the
		/// public properties instead.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool	    m_blnConvertMailToMIME;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool	    m_blnIgnoreFormatErrors;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool	    m_blnImportPGP;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool	    m_blnImportSMIME;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool	    m_blnSearchInArchives;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool	    m_blnUseKeyManager;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool	    m_blnUseWinCert;
		#endregion

		#region references

		/// <summary>
		/// Each field holds the ID of a linked object rather than the object itself, and the
		/// constructor uses 0 when nothing is linked.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long	    m_refASCryptProImportFailed;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long	    m_refConfig;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long	    m_refKMSEngine;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long	    m_refWinCertEngine;
		#endregion

		#region schema

		/// <summary>
		/// Shared by every instance and created on the first call to InitSchema.
		/// </summary>
		static SellenorRFLSchema _schema = null;

		/// <summary>
		/// With ignoreInitialization true, only the empty schema object is guaranteed. This is how
		/// the related classes' schemas are requested below, so one class can reference another's
		/// schema without forcing that class's full build.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "jocypim", "JobCryptProImport", "urn:schemas:group-ag:content-classes:jobcryptproimport", "JobCryptProImport", typeof(JobCryptProImport).Namespace);
			}

			if (ignoreInitialization)
				return;

			// Complete is set only after every element has been added, so a later full call skips
			// this block rather than adding duplicate elements.
			if (!_schema.Complete)
			{
				// Requests the parent schema fully built, so JobBase's members are described
				// before this class's own members are added.
				_schema.Parent = JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "jocypim";
                _schema.Tags["language"] = "lss";

                MemberSchema.ConvertMailToMIME = _schema.AddSchemaElement(typeof(System.Boolean), "ConvertMailToMIME", 0);
                MemberSchema.IgnoreFormatErrors = _schema.AddSchemaElement(typeof(System.Boolean), "IgnoreFormatErrors", 0);
                MemberSchema.ImportPGP = _schema.AddSchemaElement(typeof(System.Boolean), "ImportPGP", 0);
                MemberSchema.ImportSMIME = _schema.AddSchemaElement(typeof(System.Boolean), "ImportSMIME", 0);
                MemberSchema.SearchInArchives = _schema.AddSchemaElement(typeof(System.Boolean), "SearchInArchives", 0);
                MemberSchema.UseKeyManager = _schema.AddSchemaElement(typeof(System.Boolean), "UseKeyManager", 0);
                MemberSchema.UseWinCert = _schema.AddSchemaElement(typeof(System.Boolean), "UseWinCert", 0);
                // The element pairs the ActionSequence type with the stored column
                // ASCryptProImportFailed_RefID and the target's opposite member
                // CryptProImportFailed. Its tags mark it as an aggregate that is single on both
                // ends.
                MemberSchema.ASCryptProImportFailed = _schema.AddRelationSchemaElement(typeof(ActionSequence), "ASCryptProImportFailed_RefID", ActionSequence.GetRFLClassSchema(true), "CryptProImportFailed");
                MemberSchema.ASCryptProImportFailed.Tags["aggregate"] = "aggregate";
                MemberSchema.ASCryptProImportFailed.Tags["oppositereferencename"] = "CryptProImportFailed";
                MemberSchema.ASCryptProImportFailed.Tags["LNDEmbedded"] = "true";
                MemberSchema.ASCryptProImportFailed.Tags["gemini::reftype"] = "single";
                MemberSchema.ASCryptProImportFailed.Tags["gemini::reversereftype"] = "single";

                // The tags make this many-to-one: each job has one config, while the config's
                // reverse member Jobs can list many jobs.
                MemberSchema.Config = _schema.AddRelationSchemaElement(typeof(CryptProImportConf), "Config_RefID", CryptProImportConf.GetRFLClassSchema(true), "Jobs");
                MemberSchema.Config.Tags["platform"] = "MSX";
                MemberSchema.Config.Tags["gemini::reftype"] = "single";
                MemberSchema.Config.Tags["gemini::reversereftype"] = "multi";

                // Both engine links name their reverse member ImportJobs, and each name is
                // resolved against a different target schema.
                MemberSchema.KMSEngine = _schema.AddRelationSchemaElement(typeof(EPKMS), "KMSEngine_RefID", EPKMS.GetRFLClassSchema(true), "ImportJobs");
                MemberSchema.KMSEngine.Tags["gemini::reftype"] = "single";
                MemberSchema.KMSEngine.Tags["gemini::reversereftype"] = "multi";

                MemberSchema.WinCertEngine = _schema.AddRelationSchemaElement(typeof(EPWinCert), "WinCertEngine_RefID", EPWinCert.GetRFLClassSchema(true), "ImportJobs");
                MemberSchema.WinCertEngine.Tags["gemini::reftype"] = "single";
                MemberSchema.WinCertEngine.Tags["gemini::reversereftype"] = "multi";


				_schema.Complete = true;
			}
		}
		/// <summary>
		/// In every setter, SetChanged receives the current field value before the assignment.
		/// Swapping the two lines would lose the old value and report no change.
		/// </summary>
		public bool ConvertMailToMIME
		{
			get { return m_blnConvertMailToMIME;  }
			set
			{
				SetChanged(MemberSchema.ConvertMailToMIME, m_blnConvertMailToMIME, value);
				m_blnConvertMailToMIME = value;
			}
		}
		public bool IgnoreFormatErrors
		{
			get { return m_blnIgnoreFormatErrors;  }
			set
			{
				SetChanged(MemberSchema.IgnoreFormatErrors, m_blnIgnoreFormatErrors, value);
				m_blnIgnoreFormatErrors = value;
			}
		}
		public bool ImportPGP
		{
			get { return m_blnImportPGP;  }
			set
			{
				SetChanged(MemberSchema.ImportPGP, m_blnImportPGP, value);
				m_blnImportPGP = value;
			}
		}
		public bool ImportSMIME
		{
			get { return m_blnImportSMIME;  }
			set
			{
				SetChanged(MemberSchema.ImportSMIME, m_blnImportSMIME, value);
				m_blnImportSMIME = value;
			}
		}
		public bool SearchInArchives
		{
			get { return m_blnSearchInArchives;  }
			set
			{
				SetChanged(MemberSchema.SearchInArchives, m_blnSearchInArchives, value);
				m_blnSearchInArchives = value;
			}
		}
		public bool UseKeyManager
		{
			get { return m_blnUseKeyManager;  }
			set
			{
				SetChanged(MemberSchema.UseKeyManager, m_blnUseKeyManager, value);
				m_blnUseKeyManager = value;
			}
		}
		public bool UseWinCert
		{
			get { return m_blnUseWinCert;  }
			set
			{
				SetChanged(MemberSchema.UseWinCert, m_blnUseWinCert, value);
				m_blnUseWinCert = value;
			}
		}

		/// <summary>
		/// The getter looks up the object from the stored ID in DBContext on every read. The setter
		/// stores only the ID that Contexts.GetObjectID returns for the given object.
		/// </summary>
		public ActionSequence ASCryptProImportFailed
		{
			get { return Contexts.GetInstance<ActionSequence>(DBContext, m_refASCryptProImportFailed); }
			set
			{
                long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ASCryptProImportFailed, m_refASCryptProImportFailed, id);
				m_refASCryptProImportFailed = id;
			}
		}
		/// <summary>
		/// This gives the raw ID directly. Writes here are recorded under the same schema element
		/// as the object property, so both paths show up as a change to one member.
		/// </summary>
		public long ASCryptProImportFailed_RefID
		{
			get { return m_refASCryptProImportFailed; }
			set
			{
				SetChanged(MemberSchema.ASCryptProImportFailed, m_refASCryptProImportFailed, value);
				m_refASCryptProImportFailed = value;
			}
		}


		public CryptProImportConf Config
		{
			get { return Contexts.GetInstance<CryptProImportConf>(DBContext, m_refConfig); }
			set
			{
                long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Config, m_refConfig, id);
				m_refConfig = id;
			}
		}
		public long Config_RefID
		{
			get { return m_refConfig; }
			set
			{
				SetChanged(MemberSchema.Config, m_refConfig, value);
				m_refConfig = value;
			}
		}


		public EPKMS KMSEngine
		{
			get { return Contexts.GetInstance<EPKMS>(DBContext, m_refKMSEngine); }
			set
			{
                long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.KMSEngine, m_refKMSEngine, id);
				m_refKMSEngine = id;
			}
		}
		public long KMSEngine_RefID
		{
			get { return m_refKMSEngine; }
			set
			{
				SetChanged(MemberSchema.KMSEngine, m_refKMSEngine, value);
				m_refKMSEngine = value;
			}
		}


		public EPWinCert WinCertEngine
		{
			get { return Contexts.GetInstance<EPWinCert>(DBContext, m_refWinCertEngine); }
			set
			{
                long id = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.WinCertEngine, m_refWinCertEngine, id);
				m_refWinCertEngine = id;
			}
		}
		public long WinCertEngine_RefID
		{
			get { return m_refWinCertEngine; }
			set
			{
				SetChanged(MemberSchema.WinCertEngine, m_refWinCertEngine, value);
				m_refWinCertEngine = value;
			}
		}
		#endregion

		#region construction

		/// <summary>
		/// Starts with every option off and every link at ID 0.
		/// </summary>
		public JobCryptProImport()
		{
			m_blnConvertMailToMIME = false;
			m_blnIgnoreFormatErrors = false;
			m_blnImportPGP = false;
			m_blnImportSMIME = false;
			m_blnSearchInArchives = false;
			m_blnUseKeyManager = false;
			m_blnUseWinCert = false;
			m_refASCryptProImportFailed = 0;
			m_refConfig = 0;
			m_refKMSEngine = 0;
			m_refWinCertEngine = 0;
		}

		// Copy constructor
		public JobCryptProImport(JobCryptProImport other) : base(other)
		{
			// Only the option flags are copied here. The four link IDs are not assigned in this
			// constructor and keep the field default of 0.
			m_blnConvertMailToMIME  = other.m_blnConvertMailToMIME;
			m_blnIgnoreFormatErrors  = other.m_blnIgnoreFormatErrors;
			m_blnImportPGP  = other.m_blnImportPGP;
			m_blnImportSMIME  = other.m_blnImportSMIME;
			m_blnSearchInArchives  = other.m_blnSearchInArchives;
			m_blnUseKeyManager  = other.m_blnUseKeyManager;
			m_blnUseWinCert  = other.m_blnUseWinCert;
		}
		#endregion

		#region schema access

		/// <summary>
		/// Returns the class schema for this object.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			// Unlike Schema, this forces a full build first.
			get { return GetRFLClassSchema(false); }
		}

		/// <summary>
		/// Gets the RFL schema for this object. The schema contains information about this object,
		/// its members and any aggregated objects. 
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Gets the RFL schema for this object. The schema contains information about this object,
		/// its members and any aggregated objects.
		/// </summary>
		override public SellenorRFLSchema Schema
		{
			// Returns the static field as it stands, so the result is null until InitSchema has
			// run.
			get { return _schema; }
		}
		public JobCryptProImport Clone()
		{
			// The cast holds because CloneRFL here always builds a JobCryptProImport through the
			// copy constructor.
			return (JobCryptProImport)CloneRFL();
		}
		override public SellenorReflection CloneRFL()
		{
			return new JobCryptProImport(this);
		}
		#endregion

		/// <summary>
		/// Passed to SellenorRFLSchema.Create as its factory, so the schema can make default
		/// instances without knowing the class.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new JobCryptProImport();
		}
	}
}
