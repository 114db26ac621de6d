using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC {
	/// <summary>
	/// Provides access to entity 'EPSMIME'. Version 25.0
	/// </summary>
	public class EPSMIME : EPCrypt {

		/// <summary>
		/// Every setter reports the old and new value to SetChanged before storing the new value.
		/// Assigning first would lose the old value, so the change tracking would see no
		/// difference.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrCacheDir;
		/// <summary>
		/// The directory to use for caching
		/// </summary>
		public string CacheDir {
			get { return m_wstrCacheDir; }
			set {
				// The value is passed as given, so null is stored as it is even though the
				// constructors start with an empty string.
				SetChanged( MemberSchema.CacheDir, m_wstrCacheDir, value );
				m_wstrCacheDir = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrCompanyPassword;
		/// <summary>
		/// Company password for the company cert (lots of *****)
		/// </summary>
		public string CompanyPassword {
			// Passwords are plain strings in memory; the schema tags them for encryption only when
			// they are stored in the database.
			get { return m_wstrCompanyPassword; }
			set {
				SetChanged( MemberSchema.CompanyPassword, m_wstrCompanyPassword, value );
				m_wstrCompanyPassword = value;
			}
		}

		/// <summary>
		/// The value is kept as a long, and the schema records its enum type name. The setter does
		/// no range check, so any number is accepted.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_enuCryptCertificateIdentifierToUse;
		/// <summary>
		/// Certificate identifier (which of the two certs to identify in the server TC_CRAPI.conf)
		/// </summary>
		public long CryptCertificateIdentifierToUse {
			get { return m_enuCryptCertificateIdentifierToUse; }
			set {
				SetChanged( MemberSchema.CryptCertificateIdentifierToUse, m_enuCryptCertificateIdentifierToUse, value );
				m_enuCryptCertificateIdentifierToUse = value;
			}
		}

		/// <summary>
		/// The value is stored as a raw long, and only the schema tag links it to the CryptEncAlg
		/// enum. Validation is left to whoever reads the value.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_enuEncryptionAlgorithm;
		/// <summary>
		/// Valid values are TC/Misc.cs: CryptAlgAES128CBC CryptAlgAES128GCM CryptAlgAES256CBC CryptAlgAES256GCM CryptAlgDES3 CryptAlgRC2
		/// </summary>
		public long EncryptionAlgorithm {
			get { return m_enuEncryptionAlgorithm; }
			set {
				SetChanged( MemberSchema.EncryptionAlgorithm, m_enuEncryptionAlgorithm, value );
				m_enuEncryptionAlgorithm = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_enuEncryptionPadding;
		/// <summary>
		/// one of TC/Misc.cs: CRYPTPADDINGNONE CRYPTPADDINGOAEP CRYPTPADDINGPSS CRYPTPADDINGANSIX923 CRYPTPADDINGISO10126 CRYPTPADDINGPKCS7 CRYPTPADDINGRFC5349
		/// </summary>
		public long EncryptionPadding {
			get { return m_enuEncryptionPadding; }
			set {
				SetChanged( MemberSchema.EncryptionPadding, m_enuEncryptionPadding, value );
				m_enuEncryptionPadding = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrIssuerCert;
		/// <summary>
		/// Issuer Certificate (lots of *****)
		/// </summary>
		public string IssuerCert {
			get { return m_wstrIssuerCert; }
			set {
				SetChanged( MemberSchema.IssuerCert, m_wstrIssuerCert, value );
				m_wstrIssuerCert = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrIssuerPassword;
		/// <summary>
		/// Issuer password (lots of *****)
		/// </summary>
		public string IssuerPassword {
			get { return m_wstrIssuerPassword; }
			set {
				SetChanged( MemberSchema.IssuerPassword, m_wstrIssuerPassword, value );
				m_wstrIssuerPassword = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrLDAPPassword;
		/// <summary>
		/// LDAP Password for retrieving aliases (lots of *****)
		/// </summary>
		public string LDAPPassword {
			get { return m_wstrLDAPPassword; }
			set {
				SetChanged( MemberSchema.LDAPPassword, m_wstrLDAPPassword, value );
				m_wstrLDAPPassword = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrLDAPSearchbase;
		/// <summary>
		/// LDAP Searchbase
		/// </summary>
		public string LDAPSearchbase {
			get { return m_wstrLDAPSearchbase; }
			set {
				SetChanged( MemberSchema.LDAPSearchbase, m_wstrLDAPSearchbase, value );
				m_wstrLDAPSearchbase = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrLDAPServer;
		/// <summary>
		/// The LDAP server for retrieving alias certificates
		/// </summary>
		public string LDAPServer {
			get { return m_wstrLDAPServer; }
			set {
				SetChanged( MemberSchema.LDAPServer, m_wstrLDAPServer, value );
				m_wstrLDAPServer = value;
			}
		}

		/// <summary>
		/// The port is a plain long with no range check. The default of 0 is not a usable port, so
		/// it has to be set before use.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_lngLDAPServerPort;
		/// <summary>
		/// The LDAP server port for retrieving alias certificates
		/// </summary>
		public long LDAPServerPort {
			get { return m_lngLDAPServerPort; }
			set {
				SetChanged( MemberSchema.LDAPServerPort, m_lngLDAPServerPort, value );
				m_lngLDAPServerPort = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrLDAPUser;
		/// <summary>
		/// LDAP User
		/// </summary>
		public string LDAPUser {
			get { return m_wstrLDAPUser; }
			set {
				SetChanged( MemberSchema.LDAPUser, m_wstrLDAPUser, value );
				m_wstrLDAPUser = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool m_blnNeedsExternalCertStore;
		/// <summary>
		/// True if this program needs the export of external certificates to a temporary store first
		/// </summary>
		public bool NeedsExternalCertStore {
			get { return m_blnNeedsExternalCertStore; }
			set {
				SetChanged( MemberSchema.NeedsExternalCertStore, m_blnNeedsExternalCertStore, value );
				m_blnNeedsExternalCertStore = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_enuSignatureAlgorithm;
		/// <summary>
		/// Valid values are TC/Misc.cs: CryptSigAlgRSASHA256
		/// </summary>
		public long SignatureAlgorithm {
			get { return m_enuSignatureAlgorithm; }
			set {
				SetChanged( MemberSchema.SignatureAlgorithm, m_enuSignatureAlgorithm, value );
				m_enuSignatureAlgorithm = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_enuSignaturePadding;
		/// <summary>
		/// Valid values are TC/Misc.cs: CryptSigPaddingPSS 
		/// </summary>
		public long SignaturePadding {
			get { return m_enuSignaturePadding; }
			set {
				SetChanged( MemberSchema.SignaturePadding, m_enuSignaturePadding, value );
				m_enuSignaturePadding = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrTemplateCert;
		/// <summary>
		/// Template for logging Certificate (lots of *****)
		/// </summary>
		public string TemplateCert {
			get { return m_wstrTemplateCert; }
			set {
				SetChanged( MemberSchema.TemplateCert, m_wstrTemplateCert, value );
				m_wstrTemplateCert = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool m_blnUseKMS;
		/// <summary>
		/// True if the obtaining of certificates from KMS servers is to be performed
		/// </summary>
		public bool UseKMS {
			get { return m_blnUseKMS; }
			set {
				SetChanged( MemberSchema.UseKMS, m_blnUseKMS, value );
				m_blnUseKMS = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool m_blnUseWinCert;
		/// <summary>
		/// True if this program needs a Windows Certificate Engine (a method to call Windows to do the low-level work on its behalf)
		/// </summary>
		public bool UseWinCert {
			get { return m_blnUseWinCert; }
			set {
				SetChanged( MemberSchema.UseWinCert, m_blnUseWinCert, value );
				m_blnUseWinCert = value;
			}
		}

		/// <summary>
		/// SMIME Engine to use
		/// </summary>
		public EPWinCert WinCertEngine {
			// The reference is held only as an ID. Each get resolves that ID through the
			// DBContext, so the object returned reflects the current context rather than a cached
			// instance.
			get { return Contexts.GetInstance<EPWinCert>( DBContext, m_refWinCertEngine ); }
			set {
				// The object is converted to its ID before change tracking, so the tracked value
				// is the ID, not the object.
				long lngNewId = Contexts.GetObjectID( value );
				// This setter and WinCertEngine_RefID share one schema element and one field.
				// Setting either one marks the same member as changed.
				SetChanged( MemberSchema.WinCertEngine, m_refWinCertEngine, lngNewId );
				m_refWinCertEngine = lngNewId;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private long m_refWinCertEngine;
		/// <summary>
		/// ID (composite) of ObjID: SMIME Engine to use
		/// </summary>
		public long WinCertEngine_RefID {
			// This property gives direct access to the stored ID without loading the referenced
			// object.
			get { return m_refWinCertEngine;}
			set {
				SetChanged( MemberSchema.WinCertEngine, m_refWinCertEngine, value );
				m_refWinCertEngine = value;
			}
		}

		//
		//	Default constructor, initializes all field to their type-dependent default values
		//
		public EPSMIME() : base() {
			// Strings start as empty rather than null, so a new object has no null strings until a
			// setter stores one.
			m_wstrCacheDir = "";
			m_wstrCompanyPassword = "";
			m_enuCryptCertificateIdentifierToUse = 0L;
			m_enuEncryptionAlgorithm = 0L;
			m_enuEncryptionPadding = 0L;
			m_wstrIssuerCert = "";
			m_wstrIssuerPassword = "";
			m_wstrLDAPPassword = "";
			m_wstrLDAPSearchbase = "";
			m_wstrLDAPServer = "";
			m_lngLDAPServerPort = 0L;
			m_wstrLDAPUser = "";
			m_blnNeedsExternalCertStore = false;
			m_enuSignatureAlgorithm = 0L;
			m_enuSignaturePadding = 0L;
			m_wstrTemplateCert = "";
			m_blnUseKMS = false;
			m_blnUseWinCert = false;
			// An ID of 0 stands for "no engine referenced" in a new object.
			m_refWinCertEngine = 0L;
		}

		//
		// Copy constructor, performing member-wise copy operation relative to the RFL's overridden collections, where appropriate
		//
		public EPSMIME( EPSMIME other ) : base ( other ) {
			// Fields are copied directly rather than through the setters, so the copy records no
			// changes.
			m_wstrCacheDir = other.m_wstrCacheDir;
			m_wstrCompanyPassword = other.m_wstrCompanyPassword;
			m_enuCryptCertificateIdentifierToUse = other.m_enuCryptCertificateIdentifierToUse;
			m_enuEncryptionAlgorithm = other.m_enuEncryptionAlgorithm;
			m_enuEncryptionPadding = other.m_enuEncryptionPadding;
			m_wstrIssuerCert = other.m_wstrIssuerCert;
			m_wstrIssuerPassword = other.m_wstrIssuerPassword;
			m_wstrLDAPPassword = other.m_wstrLDAPPassword;
			m_wstrLDAPSearchbase = other.m_wstrLDAPSearchbase;
			m_wstrLDAPServer = other.m_wstrLDAPServer;
			m_lngLDAPServerPort = other.m_lngLDAPServerPort;
			m_wstrLDAPUser = other.m_wstrLDAPUser;
			m_blnNeedsExternalCertStore = other.m_blnNeedsExternalCertStore;
			m_enuSignatureAlgorithm = other.m_enuSignatureAlgorithm;
			m_enuSignaturePadding = other.m_enuSignaturePadding;
			m_wstrTemplateCert = other.m_wstrTemplateCert;
			m_blnUseKMS = other.m_blnUseKMS;
			m_blnUseWinCert = other.m_blnUseWinCert;
		}

		/// <summary>
		/// There is one schema per class, shared by all instances and filled in lazily.
		/// </summary>
		private static SellenorRFLSchema _schema;
		private static void InitSchema( bool ignoreInitialization ) {
			// The schema shell is created on the first call, whichever value the flag has. Related
			// classes can then take a reference to it before it is filled in.
			if( _schema == null ) {
				// The delegate lets the schema create new instances through CreateRFL without a
				// public factory.
				_schema = SellenorRFLSchema.Create( delegate( ) { return CreateRFL(); }, "epsmime", "EPSMIME", "urn:schemas:group-ag:content-classes:epsmime", "EPSMIME", typeof( TC.EPSMIME ).Namespace );
			}
			// When ignoreInitialization is true, the call only returns the shell. This breaks the
			// cycle between mutually related classes. The Complete flag makes sure elements are
			// added only once.
			if( ! ignoreInitialization && ! _schema.Complete ) {
				// The parent schema is fully initialized here, so inherited members are defined
				// before this class's own members are added.
				_schema.Parent = EPCrypt.GetRFLClassSchema(false );
				_schema.Tags[ "classkey" ] = "epsmime";
				MemberSchema.CacheDir = _schema.AddSchemaElement( typeof(string), "CacheDir", 0 );
				MemberSchema.CompanyPassword = _schema.AddSchemaElement( typeof(string), "CompanyPassword", 0 );
				// This tag marks the column for encryption when it is stored in the database. The
				// same is done for the issuer and LDAP passwords.
				MemberSchema.CompanyPassword.Tags["DBEncrypt"] = "true";
				MemberSchema.CryptCertificateIdentifierToUse = _schema.AddSchemaElement( typeof(long), "CryptCertificateIdentifierToUse", 0 );
				// The enum type name sits in the tag because the CLR type of the member is only
				// long.
				MemberSchema.CryptCertificateIdentifierToUse.Tags["gemini::enumtypename"] = "CryptCertificateIdentifier";
				MemberSchema.EncryptionAlgorithm = _schema.AddSchemaElement( typeof(long), "EncryptionAlgorithm", 0 );
				MemberSchema.EncryptionAlgorithm.Tags["gemini::enumtypename"] = "CryptEncAlg";
				MemberSchema.EncryptionPadding = _schema.AddSchemaElement( typeof(long), "EncryptionPadding", 0 );
				MemberSchema.EncryptionPadding.Tags["gemini::enumtypename"] = "SmimeEncPadding";
				MemberSchema.IssuerCert = _schema.AddSchemaElement( typeof(string), "IssuerCert", 0 );
				MemberSchema.IssuerPassword = _schema.AddSchemaElement( typeof(string), "IssuerPassword", 0 );
				MemberSchema.IssuerPassword.Tags["DBEncrypt"] = "true";
				MemberSchema.LDAPPassword = _schema.AddSchemaElement( typeof(string), "LDAPPassword", 0 );
				MemberSchema.LDAPPassword.Tags["DBEncrypt"] = "true";
				MemberSchema.LDAPSearchbase = _schema.AddSchemaElement( typeof(string), "LDAPSearchbase", 0 );
				MemberSchema.LDAPServer = _schema.AddSchemaElement( typeof(string), "LDAPServer", 0 );
				MemberSchema.LDAPServerPort = _schema.AddSchemaElement( typeof(long), "LDAPServerPort", 0 );
				MemberSchema.LDAPUser = _schema.AddSchemaElement( typeof(string), "LDAPUser", 0 );
				MemberSchema.NeedsExternalCertStore = _schema.AddSchemaElement( typeof(bool), "NeedsExternalCertStore", 0 );
				MemberSchema.SignatureAlgorithm = _schema.AddSchemaElement( typeof(long), "SignatureAlgorithm", 0 );
				MemberSchema.SignatureAlgorithm.Tags["gemini::enumtypename"] = "CryptSigAlg";
				MemberSchema.SignaturePadding = _schema.AddSchemaElement( typeof(long), "SignaturePadding", 0 );
				MemberSchema.SignaturePadding.Tags["gemini::enumtypename"] = "SmimeSigPadding";
				MemberSchema.TemplateCert = _schema.AddSchemaElement( typeof(string), "TemplateCert", 0 );
				MemberSchema.UseKMS = _schema.AddSchemaElement( typeof(bool), "UseKMS", 0 );
				MemberSchema.UseWinCert = _schema.AddSchemaElement( typeof(bool), "UseWinCert", 0 );
				// The shell of the EPWinCert schema is requested with true to avoid recursive
				// initialization. The reverse relation on EPWinCert is named SMIMEEngines.
				MemberSchema.WinCertEngine = _schema.AddRelationSchemaElement(typeof(TC.EPWinCert), "WinCertEngine_RefID", TC.EPWinCert.GetRFLClassSchema(true), "SMIMEEngines");
				MemberSchema.WinCertEngine.Tags["oppositereferencename"] = "SMIMEEngines";
				// Each EPSMIME references a single engine, while an engine can be referenced by
				// many EPSMIME objects.
				MemberSchema.WinCertEngine.Tags["gemini::reftype"] = "single";
				MemberSchema.WinCertEngine.Tags["gemini::reversereftype"] = "multi";
				// This is set last, so an exception partway through leaves the schema incomplete
				// and allows it to be built again later.
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// RFL Schema for class EPSMIME
		/// </summary>
		public new  static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// RFL Schema for class EPSMIME
		/// </summary>

		public static new SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization ) {
			// This completes the schema unless the caller asks for the shell only.
			InitSchema( ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			// This returns the static field without initializing it, so it stays null until
			// GetRFLClassSchema has been called.
			get { return _schema; }
		}

		/// <summary>
		/// Strongly typed clone operation for EPSMIME
		/// </summary>
		public new EPSMIME Clone() {
			// The cast holds because CloneRFL is overridden here to build an EPSMIME through the
			// copy constructor.
			return (EPSMIME) CloneRFL();
		}

		/// <summary>
		/// Returns a fully initialized EPSMIME instance for use by the CloneRFL method.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			// This is used by the schema factory delegate to produce default-initialized
			// instances.
			return new EPSMIME();
		}

		public override SellenorReflection CloneRFL() {
			// A subclass must override this method as well, or Clone on that subclass would fail
			// its cast.
			return new EPSMIME( this );
		}
		/// <summary>
		/// Provides access to the meta information of members of class EPSMIME.
		/// </summary>
		public new class MemberSchema : EPCrypt.MemberSchema {
			/// <summary>
			/// Member variable CacheDir encapsulates: CacheDir ('STRING')<br />
			/// The directory to use for caching
			/// </summary>
			public static SellenorRFLSchemaElement CacheDir { get; internal set; }

			/// <summary>
			/// Member variable CompanyPassword encapsulates: CompanyPassword ('STRING')<br />
			/// Company password for the company cert (lots of *****)
			/// </summary>
			public static SellenorRFLSchemaElement CompanyPassword { get; internal set; }

			/// <summary>
			/// Member variable CryptCertificateIdentifierToUse encapsulates: CryptCertificateIdentifierToUse ('ENUM:CryptCertificateIdentifier')<br />
			/// Certificate identifier (which of the two certs to identify in the server TC_CRAPI.conf)
			/// </summary>
			public static SellenorRFLSchemaElement CryptCertificateIdentifierToUse { get; internal set; }

			/// <summary>
			/// Member variable EncryptionAlgorithm encapsulates: EncryptionAlgorithm ('ENUM:CryptEncAlg')<br />
			/// Valid values are TC/Misc.cs: CryptAlgAES128CBC CryptAlgAES128GCM CryptAlgAES256CBC CryptAlgAES256GCM CryptAlgDES3 CryptAlgRC2
			/// </summary>
			public static SellenorRFLSchemaElement EncryptionAlgorithm { get; internal set; }

			/// <summary>
			/// Member variable EncryptionPadding encapsulates: EncryptionPadding ('ENUM:SmimeEncPadding')<br />
			/// one of TC/Misc.cs: CRYPTPADDINGNONE CRYPTPADDINGOAEP CRYPTPADDINGPSS CRYPTPADDINGANSIX923 CRYPTPADDINGISO10126 CRYPTPADDINGPKCS7 CRYPTPADDINGRFC5349
			/// </summary>
			public static SellenorRFLSchemaElement EncryptionPadding { get; internal set; }

			/// <summary>
			/// Member variable IssuerCert encapsulates: IssuerCert ('STRING')<br />
			/// Issuer Certificate (lots of *****)
			/// </summary>
			public static SellenorRFLSchemaElement IssuerCert { get; internal set; }

			/// <summary>
			/// Member variable IssuerPassword encapsulates: IssuerPassword ('STRING')<br />
			/// Issuer password (lots of *****)</summary>
			public static SellenorRFLSchemaElement IssuerPassword { get; internal set; }

			/// <summary>
			/// Member variable LDAPPassword encapsulates: LDAPPassword ('STRING')<br />
			/// LDAP Password for retrieving aliases (lots of *****)
			/// </summary>
			public static SellenorRFLSchemaElement LDAPPassword { get; internal set; }

			/// <summary>
			/// Member variable LDAPSearchbase encapsulates: LDAPSearchbase ('STRING')<br />
			/// LDAP Searchbase
			/// </summary>
			public static SellenorRFLSchemaElement LDAPSearchbase { get; internal set; }

			/// <summary>
			/// Member variable LDAPServer encapsulates: LDAPServer ('STRING')<br />
			/// The LDAP server for retrieving alias certificates
			/// </summary>
			public static SellenorRFLSchemaElement LDAPServer { get; internal set; }

			/// <summary>
			/// Member variable LDAPServerPort encapsulates: LDAPServerPort ('NUMBER')<br />
			/// The LDAP server port for retrieving alias certificates
			/// </summary>
			public static SellenorRFLSchemaElement LDAPServerPort { get; internal set; }

			/// <summary>
			/// Member variable LDAPUser encapsulates: LDAPUser ('STRING')<br />
			/// LDAP User
			/// </summary>
			public static SellenorRFLSchemaElement LDAPUser { get; internal set; }

			/// <summary>
			/// Member variable NeedsExternalCertStore encapsulates: NeedsExternalCertStore ('LOGICAL')<br />
			/// True if this program needs the export of external certificates to a temporary store first
			/// </summary>
			public static SellenorRFLSchemaElement NeedsExternalCertStore { get; internal set; }

			/// <summary>
			/// Member variable SignatureAlgorithm encapsulates: SignatureAlgorithm ('ENUM:CryptSigAlg')<br />
			/// Valid values are TC/Misc.cs: CryptSigAlgRSASHA256
			/// </summary>
			public static SellenorRFLSchemaElement SignatureAlgorithm { get; internal set; }

			/// <summary>
			/// Member variable SignaturePadding encapsulates: SignaturePadding ('ENUM:SmimeSigPadding')<br />
			/// Valid values are TC/Misc.cs: CryptSigPaddingPSS 
			/// </summary>
			public static SellenorRFLSchemaElement SignaturePadding { get; internal set; }

			/// <summary>
			/// Member variable TemplateCert encapsulates: TemplateCert ('STRING')<br />
			/// Template for logging Certificate (lots of *****)</summary>
			public static SellenorRFLSchemaElement TemplateCert { get; internal set; }

			/// <summary>
			/// Member variable UseKMS encapsulates: UseKMS ('LOGICAL')<br />
			/// True if the obtaining of certificates from KMS servers is to be performed
			/// </summary>
			public static SellenorRFLSchemaElement UseKMS { get; internal set; }

			/// <summary>
			/// Member variable UseWinCert encapsulates: UseWinCert ('LOGICAL')<br />
			/// True if this program needs a Windows Certificate Engine (a method to call Windows to do the low-level work on its behalf)
			/// </summary>
			public static SellenorRFLSchemaElement UseWinCert { get; internal set; }

			/// <summary>
			/// Member variable WinCertEngine encapsulates: WinCertEngine_RefID ('OBJID')<br />
			/// SMIME Engine to use
			/// </summary>
			public static SellenorRFLSchemaElement WinCertEngine { get; internal set; }

		}
	}
}
