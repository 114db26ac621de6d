/*
 * Holds the settings of a PGP encryption step as a reflected record whose deprecation tags point
 * the home directory, passphrase and keyring members to PGPExeOptions. InitSchema builds the
 * static schema once under the EPCrypt schema. It registers the plain members, two relations, and
 * deprecation notices that the matching properties also carry as Obsolete attributes. Setters pass
 * old and new values to SetChanged through MemberSchema elements before writing, so the schema
 * must be completed first. Both linked records are stored as object IDs and looked up through the
 * DB context on each read.
 */
using System;
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	public class EPPGP2 : EPCrypt
	{
		/// <summary>
		/// Element handles for this class, set only by InitSchema with ignoreInitialization false;
		/// this nested class hides EPCrypt.MemberSchema while inheriting its statics.
		/// </summary>
		public new class MemberSchema : EPCrypt.MemberSchema
		{
			public static SellenorRFLSchemaElement CustomOptions { get; internal set; }

			public static SellenorRFLSchemaElement ExtractExtensions { get; internal set; }

			public static SellenorRFLSchemaElement HomeDir { get; internal set; }

			public static SellenorRFLSchemaElement KeyringPassphrase { get; internal set; }

			public static SellenorRFLSchemaElement ProcessedExtension { get; internal set; }

			public static SellenorRFLSchemaElement PubRing { get; internal set; }

			public static SellenorRFLSchemaElement SecRing { get; internal set; }

			public static SellenorRFLSchemaElement SignatureKeyID { get; internal set; }

			public static SellenorRFLSchemaElement UseCustomOptions { get; internal set; }

			public static SellenorRFLSchemaElement ExeOptions { get; internal set; }

			public static SellenorRFLSchemaElement PGPProcessedSlama { get; internal set; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrCustomOptions;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SellenorWStringArray m_warrExtractExtensions;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrHomeDir;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrKeyringPassphrase;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrProcessedExtension;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrPubRing;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSecRing;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSignatureKeyID;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseCustomOptions;

		/// <summary>
		/// Object ID of the linked PGPExeOptions record; the parameterless constructor starts it at
		/// 0.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refExeOptions;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refPGPProcessedSlama;

		/// <summary>
		/// Shared by all EPPGP2 instances; created at most once and filled at most once.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Creates the schema object on any call where it is missing, but fills it only when
		/// ignoreInitialization is false and Complete is unset. A call with true therefore yields
		/// an empty schema that other classes can already reference. The parent is requested with
		/// false, so EPCrypt's schema is complete before it becomes the parent.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "eppgp2", "EPPGP2", "urn:schemas:group-ag:content-classes:eppgp2",
					"EPPGP2", typeof(EPPGP2).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = EPCrypt.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "eppgp2";
				MemberSchema.CustomOptions = _schema.AddSchemaElement(typeof(string), "CustomOptions", 0L);
				MemberSchema.CustomOptions.Tags["EditHint"] = "MULTILINE";
				MemberSchema.ExtractExtensions = _schema.AddSchemaElement(typeof(SellenorWStringArray), "ExtractExtensions", 0L);
				MemberSchema.HomeDir = _schema.AddSchemaElement(typeof(string), "HomeDir", 0L);
				// Each deprecated member gets a deprecated tag with the same text as its
				// property's Obsolete attribute, so schema readers and code callers see the same
				// notice.
				MemberSchema.HomeDir.Tags["deprecated"] = "Version 14.0;Use HomeDir in PGPExeOptions";
				MemberSchema.KeyringPassphrase = _schema.AddSchemaElement(typeof(string), "KeyringPassphrase", 0L);
				// KeyringPassphrase keeps its DBEncrypt tag while also being marked deprecated.
				MemberSchema.KeyringPassphrase.Tags["DBEncrypt"] = "true";
				MemberSchema.KeyringPassphrase.Tags["deprecated"] = "Version 14.0;Use Passphrase in PGPExeOptions";
				MemberSchema.ProcessedExtension = _schema.AddSchemaElement(typeof(string), "ProcessedExtension", 0L);
				MemberSchema.PubRing = _schema.AddSchemaElement(typeof(string), "PubRing", 0L);
				MemberSchema.PubRing.Tags["deprecated"] = "Version 14.0;Use PubRing in PGPExeOptions";
				MemberSchema.SecRing = _schema.AddSchemaElement(typeof(string), "SecRing", 0L);
				MemberSchema.SecRing.Tags["deprecated"] = "Version 14.0;Use SecRing in PGPExeOptions";
				MemberSchema.SignatureKeyID = _schema.AddSchemaElement(typeof(string), "SignatureKeyID", 0L);
				MemberSchema.UseCustomOptions = _schema.AddSchemaElement(typeof(bool), "UseCustomOptions", 0L);
				// ExeOptions is tagged single on this side and multi on the reverse side named
				// EPPGPs. PGPProcessedSlama below differs, since both of its sides are tagged
				// single. The target schema is fetched with true, so it only has to exist, not be
				// filled.
				MemberSchema.ExeOptions = _schema.AddRelationSchemaElement(typeof(PGPExeOptions),
					"ExeOptions_RefID", PGPExeOptions.GetRFLClassSchema(true),
					"EPPGPs");
				MemberSchema.ExeOptions.Tags["gemini::reftype"] = "single";
				MemberSchema.ExeOptions.Tags["gemini::reversereftype"] = "multi";
				// The reverse name EPPGPSync is also stored as the oppositereferencename tag, a
				// tag the EPPGP class does not set for its own link.
				MemberSchema.PGPProcessedSlama = _schema.AddRelationSchemaElement(typeof(FPSlama),
					"PGPProcessedSlama_RefID", FPSlama.GetRFLClassSchema(true),
					"EPPGPSync");
				MemberSchema.PGPProcessedSlama.Tags["aggregate"] = "aggregate";
				MemberSchema.PGPProcessedSlama.Tags["oppositereferencename"] = "EPPGPSync";
				MemberSchema.PGPProcessedSlama.Tags["gemini::reftype"] = "single";
				MemberSchema.PGPProcessedSlama.Tags["gemini::reversereftype"] = "single";
				// Marked complete only after both relations and all tags are in place, so later
				// calls with false skip this block.
				_schema.Complete = true;
			}
		}

		public string CustomOptions
		{
			get
			{
				return m_wstrCustomOptions;
			}
			set
			{
				// The old value goes to SetChanged before the field is replaced; reversing the two
				// lines would report the new value as both old and new.
				SetChanged(MemberSchema.CustomOptions, m_wstrCustomOptions, value);
				m_wstrCustomOptions = value;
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
				// Only the array reference is compared and stored; its elements are not copied.
				SetChanged(MemberSchema.ExtractExtensions, m_warrExtractExtensions, value);
				m_warrExtractExtensions = value;
			}
		}

		/// <summary>
		/// The false argument makes uses of this property a warning rather than an error; storage
		/// and change tracking work as for any other member.
		/// </summary>
		[Obsolete("Version 14.0;Use HomeDir in PGPExeOptions", false)]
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

		[Obsolete("Version 14.0;Use Passphrase in PGPExeOptions", false)]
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

		[Obsolete("Version 14.0;Use PubRing in PGPExeOptions", false)]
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

		[Obsolete("Version 14.0;Use SecRing in PGPExeOptions", false)]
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

		public bool UseCustomOptions
		{
			get
			{
				return m_blnUseCustomOptions;
			}
			set
			{
				SetChanged(MemberSchema.UseCustomOptions, m_blnUseCustomOptions, value);
				m_blnUseCustomOptions = value;
			}
		}

		public PGPExeOptions ExeOptions
		{
			get
			{
				// No cached object: each read resolves m_refExeOptions again in base.DBContext.
				return Contexts.GetInstance<PGPExeOptions>(base.DBContext, m_refExeOptions);
			}
			set
			{
				// Stores just the ID read from the entity; this setter and ExeOptions_RefID share
				// one schema element, so both are tracked alike.
				long objectID = Contexts.GetObjectID((SellenorDBEntity)value);
				SetChanged(MemberSchema.ExeOptions, m_refExeOptions, objectID);
				m_refExeOptions = objectID;
			}
		}

		/// <summary>
		/// Raw link ID under the name registered for the relation; writing it does no lookup.
		/// </summary>
		public long ExeOptions_RefID
		{
			get
			{
				return m_refExeOptions;
			}
			set
			{
				SetChanged(MemberSchema.ExeOptions, m_refExeOptions, value);
				m_refExeOptions = value;
			}
		}

		public FPSlama PGPProcessedSlama
		{
			get
			{
				// Looked up again from the DB context on every read by the stored ID.
				return Contexts.GetInstance<FPSlama>(base.DBContext, m_refPGPProcessedSlama);
			}
			set
			{
				// Keeps only the object ID, reported through the same element as
				// PGPProcessedSlama_RefID.
				long objectID = Contexts.GetObjectID((SellenorDBEntity)value);
				SetChanged(MemberSchema.PGPProcessedSlama, m_refPGPProcessedSlama, objectID);
				m_refPGPProcessedSlama = objectID;
			}
		}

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
		/// Strings start empty, the extension list starts as SellenorWStringArray.Empty,
		/// UseCustomOptions starts false, and both link IDs start at 0.
		/// </summary>
		public EPPGP2()
		{
			m_wstrCustomOptions = "";
			m_warrExtractExtensions = SellenorWStringArray.Empty;
			m_wstrHomeDir = "";
			m_wstrKeyringPassphrase = "";
			m_wstrProcessedExtension = "";
			m_wstrPubRing = "";
			m_wstrSecRing = "";
			m_wstrSignatureKeyID = "";
			m_blnUseCustomOptions = false;
			m_refExeOptions = 0L;
			m_refPGPProcessedSlama = 0L;
		}

		/// <summary>
		/// Fields are assigned directly, bypassing SetChanged, after the base copies the EPCrypt
		/// part. Neither m_refExeOptions nor m_refPGPProcessedSlama is assigned, so both link IDs
		/// in the copy are the long default 0. The extension array reference is shared.
		/// </summary>
		public EPPGP2(EPPGP2 other)
			: base((EPCrypt)other)
		{
			m_wstrCustomOptions = other.m_wstrCustomOptions;
			m_warrExtractExtensions = other.m_warrExtractExtensions;
			m_wstrHomeDir = other.m_wstrHomeDir;
			m_wstrKeyringPassphrase = other.m_wstrKeyringPassphrase;
			m_wstrProcessedExtension = other.m_wstrProcessedExtension;
			m_wstrPubRing = other.m_wstrPubRing;
			m_wstrSecRing = other.m_wstrSecRing;
			m_wstrSignatureKeyID = other.m_wstrSignatureKeyID;
			m_blnUseCustomOptions = other.m_blnUseCustomOptions;
		}

		/// <summary>
		/// Always returns a completed schema, whereas Schema returns _schema without calling
		/// InitSchema.
		/// </summary>
		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		/// <summary>
		/// Pass false before using MemberSchema elements; true only guarantees that the schema
		/// object exists.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			EPPGP2.InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

		/// <summary>
		/// Hides the base Clone to return EPPGP2; CloneRFL always builds an EPPGP2, so the cast
		/// holds.
		/// </summary>
		public new EPPGP2 Clone()
		{
			return (EPPGP2)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new EPPGP2(this);
		}

		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create so the schema can build empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new EPPGP2();
		}
	}
}
