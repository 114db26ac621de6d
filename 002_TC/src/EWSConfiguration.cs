#region Using Directives
using MelvoRa.Gemini;
using MelvoRa.Cymerel.Timer;
#endregion

//------------------------------------------------------------

namespace TC
{
	/// <summary>Class representing configuration on EWS</summary>
	public class EwsConfiguration : SellenorDBEntityTC
	{
		//------------------------------------------------------------
		#region 部 Private Member variables

		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long			m_enuCASExchangeVersion;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string			m_wstrCASName;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string			m_wstrCertificateToLogin;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string			m_wstrCertificateToLoginPassword;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool			m_blnConnectExchangeOnline;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool			m_blnDoAutodiscover;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string			m_wstrScanDomain;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string			m_wstrScanPassword;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private string			m_wstrScanUsername;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool			m_blnUpdateAutoReply;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private SellenorTimer		m_timUpdateAutoReplyTimer;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool			m_blnUseCertificateToLogin;
		[System.Diagnostics.DebuggerBrowsable ( System.Diagnostics.DebuggerBrowsableState.Never )]
		private long			m_refDomain;

		#endregion


		//------------------------------------------------------------
		// schema
		#region Schema initialization

		private static SellenorRFLSchema _schema;


		/// <summary>Initialization for schema.</summary>
		/// <param name="ignoreInitialization">indicates wether the initialization should be ignored completelly.</param>
		private static void InitSchema(bool ignoreInitialization)
		{
			// The schema object is created only once and shared by all instances. Its elements are
			// filled in below as a separate step, so a call with ignoreInitialization set to true
			// still returns a usable but bare schema.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"ewscnf",
					"EwsConfiguration",
					"urn:schemas:group-ag:content-classes:ewsconfiguration",
					"EwsConfiguration",
					typeof(EwsConfiguration).Namespace);
			}

			//initialize referenced schema
			//----------------------------
			if ((ignoreInitialization == false) && (_schema.Complete == false))
			{
				// The parent schema is linked before any elements are added, so the members
				// inherited from SellenorDBEntityTC belong to this class schema.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "ewscnf";

				// The value is stored as a long. The tag on the next line names the enum type it
				// maps to, so a different enum needs that tag changed too.
				MemberSchema.CASExchangeVersion = _schema.AddSchemaElement(typeof(long), "CASExchangeVersion", 0);
				MemberSchema.CASExchangeVersion.Tags["gemini::enumtypename"] = "EWSExchangeVersion";
				MemberSchema.CASName = _schema.AddSchemaElement(typeof(string), "CASName", 0);
				MemberSchema.CertificateToLogin = _schema.AddSchemaElement(typeof(string), "CertificateToLogin", 0);
				MemberSchema.CertificateToLoginPassword = _schema.AddSchemaElement(typeof(string), "CertificateToLoginPassword", 0);
				// DBEncrypt marks this element for encryption in the database. The property itself
				// holds the value as it was set.
				MemberSchema.CertificateToLoginPassword.Tags["DBEncrypt"] = "true";
				MemberSchema.ConnectExchangeOnline = _schema.AddSchemaElement(typeof(bool), "ConnectExchangeOnline", 0);
				MemberSchema.DoAutodiscover = _schema.AddSchemaElement(typeof(bool), "DoAutodiscover", 0);
				MemberSchema.ScanDomain = _schema.AddSchemaElement(typeof(string), "ScanDomain", 0);
				MemberSchema.ScanPassword = _schema.AddSchemaElement(typeof(string), "ScanPassword", 0);
				// Like the certificate password, the scan password is tagged for encryption in the
				// database. Removing the tag would store it as entered.
				MemberSchema.ScanPassword.Tags["DBEncrypt"] = "true";
				MemberSchema.ScanUsername = _schema.AddSchemaElement(typeof(string), "ScanUsername", 0);
				MemberSchema.UpdateAutoReply = _schema.AddSchemaElement(typeof(bool), "UpdateAutoReply", 0);
				MemberSchema.UpdateAutoReplyTimer = _schema.AddSchemaElement(typeof(SellenorTimer), "UpdateAutoReplyTimer", 0);
				MemberSchema.UseCertificateToLogin = _schema.AddSchemaElement(typeof(bool), "UseCertificateToLogin", 0);

				//for reference: create inverse schema
				//------------------------------------
				MemberSchema.Domain = _schema.AddRelationSchemaElement(typeof(ToolDomain), "Domain_RefID", ToolDomain.GetRFLClassSchema(true), "EwsConfiguration");
				// The relation is an aggregate with a single reference in both directions, so one
				// domain has at most one EWS configuration.
				MemberSchema.Domain.Tags["aggregate"] = "aggregate";
				MemberSchema.Domain.Tags["gemini::reftype"] = "single";
				MemberSchema.Domain.Tags["gemini::reversereftype"] = "single";

				// Complete is set only after every element is registered. Later calls then skip
				// the whole block and do not register the elements twice.
				_schema.Complete = true;
			}
		}

		#endregion


		//------------------------------------------------------------
		#region 部 Public Properties

		/// <summary>Get/sets the  attribute CASExchangeVersion</summary>
		public long CASExchangeVersion
		{
			get { return m_enuCASExchangeVersion; } 
			set
			{
				// SetChanged runs before the field is assigned, so it receives both the old and
				// the new value. Every setter below keeps this order.
				SetChanged(MemberSchema.CASExchangeVersion, m_enuCASExchangeVersion, value); 
				m_enuCASExchangeVersion = value; 
			}
		}

		/// <summary>Get/sets the  attribute CASName</summary>
		public string CASName
		{
			get { return m_wstrCASName;; } 
			set
			{
				SetChanged(MemberSchema.CASName, m_wstrCASName, value); 
				m_wstrCASName = value; 
			}
		}

		/// <summary>Get/sets the  attribute CertificateToLogin</summary>
		public string CertificateToLogin
		{
			get { return m_wstrCertificateToLogin;; } 
			set
			{
				SetChanged(MemberSchema.CertificateToLogin, m_wstrCertificateToLogin, value); 
				m_wstrCertificateToLogin = value; 
			}
		}

		/// <summary>Get/sets the  attribute CertificateToLoginPassword</summary>
		public string CertificateToLoginPassword
		{
			get { return m_wstrCertificateToLoginPassword;; } 
			set
			{
				SetChanged(MemberSchema.CertificateToLoginPassword, m_wstrCertificateToLoginPassword, value); 
				m_wstrCertificateToLoginPassword = value; 
			}
		}

		/// <summary>Get/sets the  attribute ConnectExchangeOnline</summary>
		public bool ConnectExchangeOnline
		{
			get { return m_blnConnectExchangeOnline; } 
			set
			{
				SetChanged(MemberSchema.ConnectExchangeOnline, m_blnConnectExchangeOnline, value); 
				m_blnConnectExchangeOnline = value; 
			}
		}

		/// <summary>Get/sets the  attribute DoAutodiscover</summary>
		public bool DoAutodiscover
		{
			get { return m_blnDoAutodiscover; } 
			set
			{
				SetChanged(MemberSchema.DoAutodiscover, m_blnDoAutodiscover, value); 
				m_blnDoAutodiscover = value; 
			}
		}

		/// <summary>Get/sets the  attribute ScanDomain</summary>
		public string ScanDomain
		{
			get { return m_wstrScanDomain;; } 
			set
			{
				SetChanged(MemberSchema.ScanDomain, m_wstrScanDomain, value); 
				m_wstrScanDomain = value; 
			}
		}

		/// <summary>Get/sets the  attribute ScanPassword</summary>
		public string ScanPassword
		{
			get { return m_wstrScanPassword;; } 
			set
			{
				SetChanged(MemberSchema.ScanPassword, m_wstrScanPassword, value); 
				m_wstrScanPassword = value; 
			}
		}

		/// <summary>Get/sets the  attribute ScanUsername</summary>
		public string ScanUsername
		{
			get { return m_wstrScanUsername;; } 
			set
			{
				SetChanged(MemberSchema.ScanUsername, m_wstrScanUsername, value); 
				m_wstrScanUsername = value; 
			}
		}

		/// <summary>Get/sets the  attribute UpdateAutoReply</summary>
		public bool UpdateAutoReply
		{
			get { return m_blnUpdateAutoReply; } 
			set
			{
				SetChanged(MemberSchema.UpdateAutoReply, m_blnUpdateAutoReply, value); 
				m_blnUpdateAutoReply = value; 
			}
		}

		/// <summary>Get/sets the  attribute UpdateAutoReplyTimer</summary>
		public SellenorTimer UpdateAutoReplyTimer
		{
			get { return m_timUpdateAutoReplyTimer;; } 
			set
			{
				SetChanged(MemberSchema.UpdateAutoReplyTimer, m_timUpdateAutoReplyTimer, value); 
				m_timUpdateAutoReplyTimer = value; 
			}
		}

		/// <summary>Get/sets the  attribute UseCertificateToLogin</summary>
		public bool UseCertificateToLogin
		{
			get { return m_blnUseCertificateToLogin;; } 
			set
			{
				SetChanged(MemberSchema.UseCertificateToLogin, m_blnUseCertificateToLogin, value); 
				m_blnUseCertificateToLogin = value; 
			}
		}

		/// <summary>Get/sets the  attribute Domain</summary>
		public ToolDomain Domain
		{
			get { return Contexts.GetInstance<ToolDomain>(DBContext, m_refDomain); }
			set
			{
				// Only the object ID of the domain is stored. The getter resolves the ToolDomain
				// again through DBContext on each access.
				long klId = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Domain, m_refDomain, klId);
				m_refDomain = klId;
			}
		}

		/// <summary>
		/// Get/sets the reference ID to the attribute 'Domain' (<see cref="ToolDomain"/>).
		/// </summary>
		public long Domain_RefID
		{
			get { return m_refDomain; }
			set
			{
				// This sets the same field and change-tracking element as the Domain setter, but
				// it takes the ID directly without loading the object.
				SetChanged(MemberSchema.Domain, m_refDomain, value); 
				m_refDomain = value;
			}
		}

		#endregion


		//------------------------------------------------------------
		// constructors
		#region 部 Constructors

		/// <summary>Default constructor.</summary>
		public EwsConfiguration()
		{
			m_enuCASExchangeVersion = 0;
			// Strings start empty rather than null, so readers of a new record never get null from
			// these properties.
			m_wstrCASName = "";
			m_wstrCertificateToLogin = "";
			m_wstrCertificateToLoginPassword = "";
			m_blnConnectExchangeOnline = false;
			m_blnDoAutodiscover = false;
			m_wstrScanDomain = "";
			m_wstrScanPassword = "";
			m_wstrScanUsername = "";
			m_blnUpdateAutoReply = false;
			// The timer starts as SellenorTimer.Empty instead of null.
			m_timUpdateAutoReplyTimer = SellenorTimer.Empty;
			m_blnUseCertificateToLogin = false;
			// The reference starts at 0, which is the value the Domain getter resolves for a
			// record with no domain set.
			m_refDomain = 0;
			
		}

		/// <summary>Copy constructor.</summary>
		/// <param name="other">object to copy from.</param>
		public EwsConfiguration(EwsConfiguration other) : base(other)
		{
			// The base(other) call copies the base entity state first. The fields of this class
			// are copied afterwards.
			m_enuCASExchangeVersion = other.m_enuCASExchangeVersion;
			m_wstrCASName = other.m_wstrCASName;
			m_wstrCertificateToLogin = other.m_wstrCertificateToLogin;
			m_wstrCertificateToLoginPassword = other.m_wstrCertificateToLoginPassword;
			m_blnConnectExchangeOnline = other.m_blnConnectExchangeOnline;
			m_blnDoAutodiscover = other.m_blnDoAutodiscover;
			m_wstrScanDomain = other.m_wstrScanDomain;
			m_wstrScanPassword = other.m_wstrScanPassword;
			m_wstrScanUsername = other.m_wstrScanUsername;
			m_blnUpdateAutoReply = other.m_blnUpdateAutoReply;
			m_timUpdateAutoReplyTimer = other.m_timUpdateAutoReplyTimer;
			m_blnUseCertificateToLogin = other.m_blnUseCertificateToLogin;
		}

		#endregion


		//------------------------------------------------------------
		#region 部 Class Reflection

		/// <summary>Returns the class schema of this reflectable.</summary>
		public static SellenorRFLSchema ClassSchema
		{
			// Passing false forces full initialization, including the parent link and all
			// elements.
			get { return GetRFLClassSchema(false); }
		}

		/// <summary>Returns the class schema of this reflectable.</summary>
		/// <returns/>
		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>Returns the reflection schema of this IRFLReflectable.</summary>
		public override SellenorRFLSchema Schema
		{
			// This reads the static field directly without calling InitSchema. It depends on the
			// schema having been built before, for example through ClassSchema, GetRFLClassSchema
			// or the factory that creates instances.
			get { return EwsConfiguration._schema; }
		}

		/// <summary>Returns a deep copy of this object with no object id.</summary>
		public EwsConfiguration Clone()
		{
			return (EwsConfiguration) this.CloneRFL();
		}

		/// <summary>Returns a deep copy of this object with no object id.</summary>
		public override SellenorReflection CloneRFL()
		{
			// Cloning goes through the copy constructor, so every field that should survive a
			// clone has to be assigned there.
			return new EwsConfiguration(this);
		}

		///<summary>Class creator for reflection</summary>
		private static SellenorReflection CreateRFL()
		{
			// This is the factory given to SellenorRFLSchema.Create. Objects built through reflection
			// start with the default values from the parameterless constructor.
			return new EwsConfiguration();
		}

		#endregion


		//------------------------------------------------------------
		#region Schema Member Element Access

		/// <summary>Static properties to allow access to schema plus late binding.</summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
		/// <summary>RFL schema element for "CASExchangeVersion".</summary>
		public static SellenorRFLSchemaElement CASExchangeVersion { get; internal set; }
		/// <summary>RFL schema element for "CASName".</summary>
		public static SellenorRFLSchemaElement CASName { get; internal set; }
		/// <summary>RFL schema element for "CertificateToLogin".</summary>
		public static SellenorRFLSchemaElement CertificateToLogin { get; internal set; }
		/// <summary>RFL schema element for "CertificateToLoginPassword".</summary>
		public static SellenorRFLSchemaElement CertificateToLoginPassword { get; internal set; }
		/// <summary>RFL schema element for "ConnectExchangeOnline".</summary>
		public static SellenorRFLSchemaElement ConnectExchangeOnline { get; internal set; }
		/// <summary>RFL schema element for "DoAutodiscover".</summary>
		public static SellenorRFLSchemaElement DoAutodiscover { get; internal set; }
		/// <summary>RFL schema element for "ScanDomain".</summary>
		public static SellenorRFLSchemaElement ScanDomain { get; internal set; }
		/// <summary>RFL schema element for "ScanPassword".</summary>
		public static SellenorRFLSchemaElement ScanPassword { get; internal set; }
		/// <summary>RFL schema element for "ScanUsername".</summary>
		public static SellenorRFLSchemaElement ScanUsername { get; internal set; }
		/// <summary>RFL schema element for "UpdateAutoReply".</summary>
		public static SellenorRFLSchemaElement UpdateAutoReply { get; internal set; }
		/// <summary>RFL schema element for "UpdateAutoReplyTimer".</summary>
		public static SellenorRFLSchemaElement UpdateAutoReplyTimer { get; internal set; }
		/// <summary>RFL schema element for "UseCertificateToLogin".</summary>
		public static SellenorRFLSchemaElement UseCertificateToLogin { get; internal set; }
		/// <summary>RFL schema element for "Domain".</summary>
		public static SellenorRFLSchemaElement Domain { get; internal set; }

			public MemberSchema() : base () {}
			
		}
		#endregion
	}
	
}
