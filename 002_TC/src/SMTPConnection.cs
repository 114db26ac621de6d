/*
 * Describes a stored SMTP connection record with host, port, credentials, certificate data,
 * security mode and timeout, plus one-to-one links to four related entity types. The static schema
 * is built on the first full request. It registers each scalar field and each relation with tags
 * that the persistence layer reads. Each scalar setter reports the old and new value through
 * SetChanged before storing the new one. Relation properties keep no field here; they look up or
 * rewrite the reference held on the other class. Clone copies the scalar state through the copy
 * constructor.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// DO NOT USE THIS CLASS! USE SellenorSQLContext.CreateFromSchema() TO INSTANTIATE THE CLASS!
	/// </summary>
	public class SMTPConnection : SellenorDBEntityTC
	{
		/// <summary>
		/// Shared by all instances. It stays null until the first InitSchema call, and its Complete
		/// flag shows whether the elements have been added yet.
		/// </summary>
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Works in two stages. Any call creates the schema object once. With ignoreInitialization
		/// true the method stops there, and this class uses that form to fetch the schemas of its
		/// related classes. With false, and only while Complete is still false, the parent is
		/// linked and every element is added, so repeated calls never register the elements twice.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "smtpcon", "SMTPConnection", "urn:schemas:group-ag:content-classes:smtpconnection", "SMTPConnection", typeof(SMTPConnection).Namespace);
			if (!ignoreInitialization)
			{
				if (!_schema.Complete)
				{
					// The parent schema is requested with false so the base class's elements exist
					// before this class extends them.
					_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
					_schema.Tags["classkey"] = "smtpcon";
					
					// Only CertificateData, CertificatePassword and Password get the DBEncrypt
					// tag. Every other element is registered by name and .NET type alone, apart
					// from the hint tags below.
					MemberSchema.CertificateData = _schema.AddSchemaElement(typeof(System.String), "CertificateData", 0);
					MemberSchema.CertificateData.Tags["DBEncrypt"] = "true";
					MemberSchema.CertificatePassword = _schema.AddSchemaElement(typeof(System.String), "CertificatePassword", 0);
					MemberSchema.CertificatePassword.Tags["DBEncrypt"] = "true";
					MemberSchema.CommandTimeout = _schema.AddSchemaElement(typeof(System.Int64), "CommandTimeout", 0);
					MemberSchema.Comment = _schema.AddSchemaElement(typeof(System.String), "Comment", 0);
					MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
					MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
					MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(System.String), "DisplayName", 0);
					MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
					MemberSchema.Host = _schema.AddSchemaElement(typeof(System.String), "Host", 0);
					MemberSchema.IPPort = _schema.AddSchemaElement(typeof(System.Int64), "IPPort", 0);
					MemberSchema.Password = _schema.AddSchemaElement(typeof(System.String), "Password", 0);
					MemberSchema.Password.Tags["DBEncrypt"] = "true";
					MemberSchema.Security = _schema.AddSchemaElement(typeof(System.Int64), "Security", 0);
					// Security is held as a plain Int64. This tag names SmtpSecurity as the enum
					// type its values belong to.
					MemberSchema.Security.Tags["gemini::enumtypename"] = "SmtpSecurity";
					MemberSchema.UsePrivateCertificate = _schema.AddSchemaElement(typeof(System.Boolean), "UsePrivateCertificate", 0);
					MemberSchema.UseTLS = _schema.AddSchemaElement(typeof(System.Boolean), "UseTLS", 0);
					// UseTLS stays registered, tagged deprecated with the same text as the
					// Obsolete attribute on its property, so it is still built and copied
					// alongside Security.
					MemberSchema.UseTLS.Tags["deprecated"] = "Version 20.0; Replaced by SMTPConnection.Security";
					MemberSchema.User = _schema.AddSchemaElement(typeof(System.String), "User", 0);

					// A pure relation adds no reference field to this class. It names the related
					// schema, fetched with true so only the bare object is needed, and the member
					// on that class that points back here: SMTPProbe, Connection, SMTPServer or
					// Relay. Single on both reftype tags makes each link one-to-one.
					MemberSchema.CWAddress = _schema.AddPureRelationElement("CWAddress", JobCWAddress.GetRFLClassSchema(true), "SMTPProbe");
					MemberSchema.CWAddress.Tags["gemini::reftype"] = "single";
					MemberSchema.CWAddress.Tags["gemini::reversereftype"] = "single";
					MemberSchema.Injector = _schema.AddPureRelationElement("Injector", InjectorSMTP.GetRFLClassSchema(true), "Connection");
					MemberSchema.Injector.Tags["gemini::generated"] = "true";
					MemberSchema.Injector.Tags["gemini::reftype"] = "single";
					MemberSchema.Injector.Tags["gemini::reversereftype"] = "single";
					MemberSchema.JobWebCrypt = _schema.AddPureRelationElement("JobWebCrypt", JobWebCryptSMTP.GetRFLClassSchema(true), "SMTPServer");
					MemberSchema.JobWebCrypt.Tags["gemini::generated"] = "true";
					MemberSchema.JobWebCrypt.Tags["gemini::reftype"] = "single";
					MemberSchema.JobWebCrypt.Tags["gemini::reversereftype"] = "single";
					MemberSchema.Tenant = _schema.AddPureRelationElement("Tenant", TenantProvisioned.GetRFLClassSchema(true), "Relay");
					MemberSchema.Tenant.Tags["gemini::generated"] = "true";
					MemberSchema.Tenant.Tags["gemini::reftype"] = "single";
					MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";
					
					// Set last, so Complete turns true only after every element above has been
					// added.
					_schema.Complete = true;
				}
			}
		}
		
		/// <summary>
		/// Static handles to this class's schema elements, filled by InitSchema. They stay null
		/// until the schema has been built with ignoreInitialization false. The setters pass them
		/// to SetChanged.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement CertificateData { get; internal set; }
			public static SellenorRFLSchemaElement CertificatePassword { get; internal set; }
			public static SellenorRFLSchemaElement CommandTimeout { get; internal set; }
			public static SellenorRFLSchemaElement Comment { get; internal set; }
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }
			public static SellenorRFLSchemaElement Host { get; internal set; }
			public static SellenorRFLSchemaElement IPPort { get; internal set; }
			public static SellenorRFLSchemaElement Password { get; internal set; }
			public static SellenorRFLSchemaElement Security { get; internal set; }
			public static SellenorRFLSchemaElement UsePrivateCertificate { get; internal set; }
			public static SellenorRFLSchemaElement UseTLS { get; internal set; }
			public static SellenorRFLSchemaElement User { get; internal set; }
			public static SellenorRFLSchemaElement CWAddress { get; internal set; }
			public static SellenorRFLSchemaElement Injector { get; internal set; }
			public static SellenorRFLSchemaElement JobWebCrypt { get; internal set; }
			public static SellenorRFLSchemaElement Tenant { get; internal set; }
			
		}

		/// <summary>
		/// Backing fields are hidden from the debugger's variable view. The default constructor
		/// starts every string field at an empty string rather than null.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrCertificateData;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrCertificatePassword;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_lngCommandTimeout;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrComment;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrDisplayName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_strHost;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_lngIPPort;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrPassword;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Int64 m_enuSecurity;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUsePrivateCertificate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseTLS;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String m_wstrUser;

		public String CertificateData
		{
			get
			{
				return m_wstrCertificateData;
			}
			set
			{
				// SetChanged receives the element, the old value and the new value, so it must run
				// before the field is overwritten. Every scalar setter here keeps this order.
				SetChanged(MemberSchema.CertificateData, m_wstrCertificateData, value);
				m_wstrCertificateData = value;
			}
		}

		public String CertificatePassword
		{
			get
			{
				return m_wstrCertificatePassword;
			}
			set
			{
				SetChanged(MemberSchema.CertificatePassword, m_wstrCertificatePassword, value);
				m_wstrCertificatePassword = value;
			}
		}

		public Int64 CommandTimeout
		{
			get
			{
				return m_lngCommandTimeout;
			}
			set
			{
				SetChanged(MemberSchema.CommandTimeout, m_lngCommandTimeout, value);
				m_lngCommandTimeout = value;
			}
		}

		public String Comment
		{
			get
			{
				return m_wstrComment;
			}
			set
			{
				SetChanged(MemberSchema.Comment, m_wstrComment, value);
				m_wstrComment = value;
			}
		}

		public String DisplayName
		{
			get
			{
				return m_wstrDisplayName;
			}
			set
			{
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
		}

		public String Host
		{
			get
			{
				return m_strHost;
			}
			set
			{
				SetChanged(MemberSchema.Host, m_strHost, value);
				m_strHost = value;
			}
		}

		public Int64 IPPort
		{
			get
			{
				return m_lngIPPort;
			}
			set
			{
				SetChanged(MemberSchema.IPPort, m_lngIPPort, value);
				m_lngIPPort = value;
			}
		}

		public String Password
		{
			get
			{
				return m_wstrPassword;
			}
			set
			{
				SetChanged(MemberSchema.Password, m_wstrPassword, value);
				m_wstrPassword = value;
			}
		}

		/// <summary>
		/// Holds the SmtpSecurity value as a raw Int64, and no range is checked on assignment.
		/// </summary>
		public Int64 Security
		{
			get
			{
				return m_enuSecurity;
			}
			set
			{
				SetChanged(MemberSchema.Security, m_enuSecurity, value);
				m_enuSecurity = value;
			}
		}

		public bool UsePrivateCertificate
		{
			get
			{
				return m_blnUsePrivateCertificate;
			}
			set
			{
				SetChanged(MemberSchema.UsePrivateCertificate, m_blnUsePrivateCertificate, value);
				m_blnUsePrivateCertificate = value;
			}
		}

		/// <summary>
		/// The false argument makes use a warning, not an error, so existing callers still compile
		/// while Security takes over.
		/// </summary>
		[Obsolete("Version 20.0; Replaced by SMTPConnection.Security", false)]
		public bool UseTLS
		{
			get
			{
				return m_blnUseTLS;
			}
			set
			{
				SetChanged(MemberSchema.UseTLS, m_blnUseTLS, value);
				m_blnUseTLS = value;
			}
		}

		public String User
		{
			get
			{
				return m_wstrUser;
			}
			set
			{
				SetChanged(MemberSchema.User, m_wstrUser, value);
				m_wstrUser = value;
			}
		}

		/// <summary>
		/// The link is kept on JobCWAddress.SMTPProbe. The getter asks the context for the
		/// JobCWAddress whose SMTPProbe refers to this ObjectID.
		/// </summary>
		public JobCWAddress CWAddress
		{
			get
			{
				return Contexts.GetInstanceFrom<JobCWAddress>(DBContext, JobCWAddress.MemberSchema.SMTPProbe, ObjectID);
			}
			// If the current JobCWAddress differs from the new value, its SMTPProbe is cleared
			// first so it no longer points here. The new one is then pointed at this connection.
			// Assigning null only detaches. Assigning the current one just sets its SMTPProbe
			// again.
			set
			{
				JobCWAddress _Reverse = CWAddress;
				if (_Reverse != value)
				{
					if (_Reverse != null)
						_Reverse.SMTPProbe = null;
				}
				if (value != null)
					value.SMTPProbe = this;
			}
		}

		/// <summary>
		/// Same one-to-one pattern as CWAddress, with the reference stored in
		/// InjectorSMTP.Connection.
		/// </summary>
		public InjectorSMTP Injector
		{
			get
			{
				return Contexts.GetInstanceFrom<InjectorSMTP>(DBContext, InjectorSMTP.MemberSchema.Connection, ObjectID);
			}
			set
			{
				InjectorSMTP _Reverse = Injector;
				if (_Reverse != value)
				{
					if (_Reverse != null)
						_Reverse.Connection = null;
				}
				if (value != null)
					value.Connection = this;
			}
		}

		/// <summary>
		/// Same pattern, with the reference stored in JobWebCryptSMTP.SMTPServer. The old record is
		/// cleared before the new one is set.
		/// </summary>
		public JobWebCryptSMTP JobWebCrypt
		{
			get
			{
				return Contexts.GetInstanceFrom<JobWebCryptSMTP>(DBContext, JobWebCryptSMTP.MemberSchema.SMTPServer, ObjectID);
			}
			set
			{
				JobWebCryptSMTP _Reverse = JobWebCrypt;
				if (_Reverse != value)
				{
					if (_Reverse != null)
						_Reverse.SMTPServer = null;
				}
				if (value != null)
					value.SMTPServer = this;
			}
		}

		/// <summary>
		/// The reference lives in TenantProvisioned.Relay. Reassigning clears the previous tenant's
		/// Relay before setting the new tenant's.
		/// </summary>
		public TenantProvisioned Tenant
		{
			get
			{
				return Contexts.GetInstanceFrom<TenantProvisioned>(DBContext, TenantProvisioned.MemberSchema.Relay, ObjectID);
			}
			set
			{
				TenantProvisioned _Reverse = Tenant;
				if (_Reverse != value)
				{
					if (_Reverse != null)
						_Reverse.Relay = null;
				}
				if (value != null)
					value.Relay = this;
			}
		}

        #region General methods
        /// <summary>
        /// Every string starts empty, the flags start false and Security starts at 0.
        /// CommandTimeout is then set to 60 and IPPort to 25, the values a new connection has
        /// before anything is assigned.
        /// </summary>
        public SMTPConnection()
        {
        	m_wstrCertificateData = "";
			m_wstrCertificatePassword = "";
			m_lngCommandTimeout = 0;
			m_wstrComment = "";
			m_wstrDisplayName = "";
			m_strHost = "";
			m_lngIPPort = 0;
			m_wstrPassword = "";
			m_enuSecurity = 0;
			m_blnUsePrivateCertificate = false;
			m_blnUseTLS = false;
			m_wstrUser = "";
        	m_lngCommandTimeout = 60;
			m_lngIPPort = 25;
        }

       /// <summary>
       /// Scalar fields are copied directly, bypassing SetChanged. Relation properties have no
       /// field in this class, so they are not part of the copy.
       /// </summary>
       public SMTPConnection(SMTPConnection other) : base(other)
       {
			m_wstrCertificateData = other.m_wstrCertificateData;
			m_wstrCertificatePassword = other.m_wstrCertificatePassword;
			m_lngCommandTimeout = other.m_lngCommandTimeout;
			m_wstrComment = other.m_wstrComment;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_strHost = other.m_strHost;
			m_lngIPPort = other.m_lngIPPort;
			m_wstrPassword = other.m_wstrPassword;
			m_enuSecurity = other.m_enuSecurity;
			m_blnUsePrivateCertificate = other.m_blnUsePrivateCertificate;
			m_blnUseTLS = other.m_blnUseTLS;
			m_wstrUser = other.m_wstrUser;
        }

		/// <summary>
		/// Always returns the fully built schema, since it passes false.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
		/// <summary>
		/// Returns the static field without calling InitSchema, so it relies on an earlier static
		/// call having created the schema.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }
		/// <summary>
		/// Goes through the virtual CloneRFL. The cast holds because this class's override builds
		/// an SMTPConnection with the copy constructor.
		/// </summary>
		public SMTPConnection Clone() { return (SMTPConnection)CloneRFL(); }
		public override SellenorReflection CloneRFL() { return new SMTPConnection(this); }
		/// <summary>
		/// This is the factory handed to SellenorRFLSchema.Create. It is used when the persistence layer
		/// creates instances from the schema.
		/// </summary>
		private static SellenorReflection CreateRFL() { return new SMTPConnection(); }

       #endregion

     }
}
