/*
 * Holds the settings of a PGP encryption step as a reflected record, with its members described by
 * a static schema built on demand. InitSchema creates that schema once. Unless asked to skip, it
 * also chains the schema under the EPCrypt schema and registers one element per persisted member,
 * keeping each element in MemberSchema. Every setter passes the old and new value to SetChanged
 * with its MemberSchema element before writing the field, so those elements must be set by a
 * completed schema before any setter runs. The processed-file link is kept only as an object ID
 * and is looked up through the DB context on each read.
 */
using System;
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	public class EPPGP : EPCrypt
	{
		/// <summary>
		/// Static handles to this class's schema elements, all null until InitSchema runs with
		/// ignoreInitialization false; by language rules the nested class hides
		/// EPCrypt.MemberSchema while still exposing its inherited statics through
		/// EPPGP.MemberSchema.
		/// </summary>
		public new class MemberSchema : EPCrypt.MemberSchema
		{
			public static SellenorRFLSchemaElement Executable { get; internal set; }

			public static SellenorRFLSchemaElement ExtractExtensions { get; internal set; }

			public static SellenorRFLSchemaElement HomeDir { get; internal set; }

			public static SellenorRFLSchemaElement KeyringPassphrase { get; internal set; }

			public static SellenorRFLSchemaElement Options { get; internal set; }

			public static SellenorRFLSchemaElement ProcessedExtension { get; internal set; }

			public static SellenorRFLSchemaElement PubRing { get; internal set; }

			public static SellenorRFLSchemaElement SecRing { get; internal set; }

			public static SellenorRFLSchemaElement SignatureKeyID { get; internal set; }

			public static SellenorRFLSchemaElement Synchronized { get; internal set; }

			public static SellenorRFLSchemaElement Version { get; internal set; }

			public static SellenorRFLSchemaElement PGPProcessedSlama { get; internal set; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrExecutable;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrExtractExtensions;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrHomeDir;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrKeyringPassphrase;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrOptions;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrProcessedExtension;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrPubRing;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSecRing;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSignatureKeyID;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnSynchronized;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuVersion;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refPGPProcessedSlama;

		/// <summary>
		/// One schema shared by every EPPGP instance, created on the first InitSchema call and
		/// filled at most once, guarded by its Complete flag.
		/// </summary>
		private static SellenorRFLSchema _schema;
        /// <summary>
        /// Works in two phases. The schema object is created whenever it is missing, even when
        /// ignoreInitialization is true. Parent, tags and elements are added only when
        /// ignoreInitialization is false and Complete is still unset. For example, a first call
        /// with true returns a bare schema that a relation elsewhere can already point at, as this
        /// method does with FPSlama. A later call with false then fills it exactly once.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "eppgp", "EPPGP", "urn:schemas:group-ag:content-classes:eppgp",
                    "EPPGP", typeof(EPPGP).Namespace);
            }
            if ((!ignoreInitialization) && (!_schema.Complete))
            {
                // The parent is fetched with false, so the EPCrypt schema is completed before this
                // one is chained under it.
                _schema.Parent = EPCrypt.GetRFLClassSchema(false);
                (_schema.Tags)["classkey"] = ("eppgp");
                EPPGP.MemberSchema.Executable = (_schema.AddSchemaElement(typeof(string), "Executable", 0L));
                EPPGP.MemberSchema.ExtractExtensions = (_schema.AddSchemaElement(typeof(SellenorWStringArray), "ExtractExtensions", 0L));
                EPPGP.MemberSchema.HomeDir = (_schema.AddSchemaElement(typeof(string), "HomeDir", 0L));
                // The element added here is then tagged DBEncrypt, the only member of this class
                // that gets that tag.
                EPPGP.MemberSchema.KeyringPassphrase = (_schema.AddSchemaElement(typeof(string), "KeyringPassphrase", 0L));
                (EPPGP.MemberSchema.KeyringPassphrase.Tags)["DBEncrypt"] = ("true");
                EPPGP.MemberSchema.Options = (_schema.AddSchemaElement(typeof(string), "Options", 0L));
                (EPPGP.MemberSchema.Options.Tags)["EditHint"] = ("MULTILINE");
                EPPGP.MemberSchema.ProcessedExtension = (_schema.AddSchemaElement(typeof(string), "ProcessedExtension", 0L));
                EPPGP.MemberSchema.PubRing = (_schema.AddSchemaElement(typeof(string), "PubRing", 0L));
                EPPGP.MemberSchema.SecRing = (_schema.AddSchemaElement(typeof(string), "SecRing", 0L));
                EPPGP.MemberSchema.SignatureKeyID = (_schema.AddSchemaElement(typeof(string), "SignatureKeyID", 0L));
                EPPGP.MemberSchema.Synchronized = (_schema.AddSchemaElement(typeof(bool), "Synchronized", 0L));
                // Version stays a plain long in the schema; the tag on the next line names
                // GnuPGVersion as its enum type.
                EPPGP.MemberSchema.Version = (_schema.AddSchemaElement(typeof(long), "Version", 0L));
                (EPPGP.MemberSchema.Version.Tags)["gemini::enumtypename"] = ("GnuPGVersion");
                // The relation is registered under the ID member name PGPProcessedSlama_RefID, not
                // the object property. It points at FPSlama's schema fetched with true, which in
                // the InitSchema pattern used here only makes sure that schema object exists
                // without filling it. The tags that follow mark it aggregate, with single on this
                // side and on the reverse side named EPPGP.
                EPPGP.MemberSchema.PGPProcessedSlama = (_schema.AddRelationSchemaElement(typeof(FPSlama),
                                                                         "PGPProcessedSlama_RefID", FPSlama.GetRFLClassSchema(true), "EPPGP"));
                (EPPGP.MemberSchema.PGPProcessedSlama.Tags)["aggregate"] = ("aggregate");
                (EPPGP.MemberSchema.PGPProcessedSlama.Tags)["gemini::reftype"] = ("single");
                (EPPGP.MemberSchema.PGPProcessedSlama.Tags)["gemini::reversereftype"] = ("single");
                // Set last, so Complete is true only after every element above is registered, and
                // later calls with false skip the whole block.
                _schema.Complete = (true);
            }
        }

		public string Executable
		{
			get
			{
				return m_wstrExecutable;
			}
			set
			{
				// SetChanged must get the old value before the field is overwritten; swapping
				// these two lines would pass the new value as both old and new. Every setter below
				// keeps the same order.
				SetChanged(MemberSchema.Executable, m_wstrExecutable, value);
				m_wstrExecutable = value;
			}
		}

        public SellenorWStringArray ExtractExtensions
        {
			get
			{
				return m_warrExtractExtensions;
			}
			set
			{
				// Only the array reference is passed to SetChanged and stored; the setter does not
				// copy the elements.
				SetChanged(MemberSchema.ExtractExtensions, m_warrExtractExtensions, value);
				m_warrExtractExtensions = value;
			}
		}

		public string HomeDir
		{
			get
			{
				return m_wstrHomeDir;
			}
			set
			{
				SetChanged(MemberSchema.HomeDir, m_wstrHomeDir, value);
				m_wstrHomeDir = value;
			}
		}

		public string KeyringPassphrase
		{
			get
			{
				return m_wstrKeyringPassphrase;
			}
			set
			{
				SetChanged(MemberSchema.KeyringPassphrase, m_wstrKeyringPassphrase, value);
				m_wstrKeyringPassphrase = value;
			}
		}

		public string Options
		{
			get
			{
				return m_wstrOptions;
			}
			set
			{
				SetChanged(MemberSchema.Options, m_wstrOptions, value);
				m_wstrOptions = value;
			}
		}

		public string ProcessedExtension
		{
			get
			{
				return m_wstrProcessedExtension;
			}
			set
			{
				SetChanged(MemberSchema.ProcessedExtension, m_wstrProcessedExtension, value);
				m_wstrProcessedExtension = value;
			}
		}

		public string PubRing
		{
			get
			{
				return m_wstrPubRing;
			}
			set
			{
				SetChanged(MemberSchema.PubRing, m_wstrPubRing, value);
				m_wstrPubRing = value;
			}
		}

		
		public string SecRing
		{
			get
			{
				return m_wstrSecRing;
			}
			set
			{
				SetChanged(MemberSchema.SecRing, m_wstrSecRing, value);
				m_wstrSecRing = value;
			}
		}

		public string SignatureKeyID
		{
			get
			{
				return m_wstrSignatureKeyID;
			}
			set
			{
				SetChanged(MemberSchema.SignatureKeyID, m_wstrSignatureKeyID, value);
				m_wstrSignatureKeyID = value;
			}
		}

		public bool Synchronized
		{
			get
			{
				return m_blnSynchronized;
			}
			set
			{
				SetChanged(MemberSchema.Synchronized, m_blnSynchronized, value);
				m_blnSynchronized = value;
			}
		}

		public long Version
		{
			get
			{
				return m_enuVersion;
			}
			set
			{
				SetChanged(MemberSchema.Version, m_enuVersion, value);
				m_enuVersion = value;
			}
		}

		public FPSlama PGPProcessedSlama
		{
			get
			{
				// Nothing is cached: each read looks the record up again by m_refPGPProcessedSlama
				// in base.DBContext.
				return Contexts.GetInstance<FPSlama>(base.DBContext, m_refPGPProcessedSlama);
			}
			set
			{
				// Only the object ID is kept. The value is cast to SellenorDBEntity so
				// Contexts.GetObjectID can read its ID. This setter and PGPProcessedSlama_RefID
				// report to the same schema element, so a change through either is tracked alike.
				long objectID = Contexts.GetObjectID((SellenorDBEntity)value);
				SetChanged(MemberSchema.PGPProcessedSlama, m_refPGPProcessedSlama, objectID);
				m_refPGPProcessedSlama = objectID;
			}
		}

		/// <summary>
		/// Raw access to the same link ID, named to match the relation element registered in
		/// InitSchema; setting it involves no object lookup.
		/// </summary>
		public long PGPProcessedSlama_RefID
		{
			get
			{
				return m_refPGPProcessedSlama;
			}
			set
			{
				SetChanged(MemberSchema.PGPProcessedSlama, m_refPGPProcessedSlama, value);
				m_refPGPProcessedSlama = value;
			}
		}

        /// <summary>
        /// Strings start empty rather than null, the array starts as SellenorWStringArray.Empty, and 0
        /// means no linked processed-file record.
        /// </summary>
        public EPPGP()
		{
			m_wstrExecutable = "";
			m_warrExtractExtensions = SellenorWStringArray.Empty;
			m_wstrHomeDir = "";
			m_wstrKeyringPassphrase = "";
			m_wstrOptions = "";
			m_wstrProcessedExtension = "";
			m_wstrPubRing = "";
			m_wstrSecRing = "";
			m_wstrSignatureKeyID = "";
			m_blnSynchronized = false;
			m_enuVersion = 0L;
			m_refPGPProcessedSlama = 0L;
		}

		/// <summary>
		/// Copies the EPCrypt part through the base constructor, then assigns each field directly
		/// rather than through the setters, so building the copy reports nothing to SetChanged. The
		/// extension array reference is shared, not duplicated. m_refPGPProcessedSlama is not
		/// assigned here, so the copy's link ID is the long default 0.
		/// </summary>
		public EPPGP(EPPGP other)
			: base((EPCrypt)other)
		{
			m_wstrExecutable = other.m_wstrExecutable;
			m_warrExtractExtensions = other.m_warrExtractExtensions;
			m_wstrHomeDir = other.m_wstrHomeDir;
			m_wstrKeyringPassphrase = other.m_wstrKeyringPassphrase;
			m_wstrOptions = other.m_wstrOptions;
			m_wstrProcessedExtension = other.m_wstrProcessedExtension;
			m_wstrPubRing = other.m_wstrPubRing;
			m_wstrSecRing = other.m_wstrSecRing;
			m_wstrSignatureKeyID = other.m_wstrSignatureKeyID;
			m_blnSynchronized = other.m_blnSynchronized;
			m_enuVersion = other.m_enuVersion;
		}

		/// <summary>
		/// Always asks for a completed schema, unlike Schema below, which returns _schema as it
		/// stands without calling InitSchema.
		/// </summary>
		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

        /// <summary>
        /// Pass true only to obtain the schema object without filling it, as the relation elements
        /// do; pass false before relying on MemberSchema elements.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			EPPGP.InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

        /// <summary>
        /// Hides the inherited Clone to return the EPPGP type; the cast holds because CloneRFL
        /// builds an EPPGP through the copy constructor.
        /// </summary>
        public new EPPGP Clone()
		{
			return (EPPGP)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new EPPGP(this);
		}

	    /// <summary>
	    /// Factory passed to SellenorRFLSchema.Create, so the schema can create empty instances of this
	    /// class.
	    /// </summary>
	    private static SellenorReflection CreateRFL()
	    {
	        return new EPPGP();
	    }
    }
}
