using MelvoRa.Gemini;
using System;
using System.Diagnostics;
using System.Threading;

namespace TNT
{
    /// <summary>
    /// Object class definition [DB]<see href="SmtpConnection">Contentclass</see>smtpconnection.
    /// </summary>
    public class SmtpConnection : SellenorDBEntityTenant
    {
        // Private data
        #region Members
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String m_wstrCertificateData;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String m_wstrCertificatePassword;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String m_wstrDisplayName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String m_wstrName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String m_wstrPassword;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngPort;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngRetryDelaySecs;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngRetryMaxCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnRetryReinject;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_enuSecurity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 m_lngTimeout;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUsePrivateCertificate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseTLS;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String m_wstrUser;

        #endregion Members
        // Initialize complete schema of this object
        #region Schema
        private static SellenorRFLSchema _schema;
        /// <summary>
        /// Builds the schema on first use and fills it at most once. With ignoreInitialization
        /// true, only the empty shell is created. Callers that only need a reference to this
        /// schema, such as a related class registering a relation to it, can pass true so they
        /// don't trigger a full build.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // The shell is created even when ignoreInitialization is true, so GetRFLClassSchema
            // never returns null. CreateRFL is handed over as the factory for new instances of
            // this class.
            if ( _schema == null )
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, @"smtpcon", @"SmtpConnection", @"urn:schemas:group-ag:content-classes:smtpconnection", @"SmtpConnection", typeof(SmtpConnection).Namespace);
            }
            // Complete is set only after the last element is added, so this block runs again on
            // any later call that passes false while the flag is still unset.
            if ( ((ignoreInitialization == false) && (_schema.Complete == false)) )
            {
                // The parent is requested fully initialised so that inherited tenant members exist
                // before the members of this class are added.
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
                // The class key matches the short name passed to Create above.
                _schema.Tags[@"classkey"] = @"smtpcon";
                // Every member of this class is stored through the same sqlfield, ExtendedData,
                // rather than in a column of its own.
                MemberSchema.CertificateData = _schema.AddSchemaElement(typeof(System.String), @"CertificateData", 0);
                MemberSchema.CertificateData.Tags[@"sqlfield"] = @"ExtendedData";
                // The DBEncrypt tag is set only on CertificateData, CertificatePassword and
                // Password in this class. Adding another secret member means tagging it the same
                // way.
                MemberSchema.CertificateData.Tags[@"DBEncrypt"] = @"true";
                MemberSchema.CertificatePassword = _schema.AddSchemaElement(typeof(System.String), @"CertificatePassword", 0);
                MemberSchema.CertificatePassword.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.CertificatePassword.Tags[@"DBEncrypt"] = @"true";
                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(System.String), @"DisplayName", 0);
                MemberSchema.DisplayName.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.Name = _schema.AddSchemaElement(typeof(System.String), @"Name", 0);
                MemberSchema.Name.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.Password = _schema.AddSchemaElement(typeof(System.String), @"Password", 0);
                MemberSchema.Password.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.Password.Tags[@"DBEncrypt"] = @"true";
                MemberSchema.Port = _schema.AddSchemaElement(typeof(System.Int64), @"Port", 0);
                MemberSchema.Port.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.RetryDelaySecs = _schema.AddSchemaElement(typeof(System.Int64), @"RetryDelaySecs", 0);
                MemberSchema.RetryDelaySecs.Tags[@"sqlfield"] = @"ExtendedData";
                // The deprecated tag carries the same text as the Obsolete attribute on the
                // property. If one is changed, the other should be changed to match.
                MemberSchema.RetryDelaySecs.Tags[@"deprecated"] = @"Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead";
                MemberSchema.RetryMaxCount = _schema.AddSchemaElement(typeof(System.Int64), @"RetryMaxCount", 0);
                MemberSchema.RetryMaxCount.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.RetryMaxCount.Tags[@"deprecated"] = @"Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead";
                MemberSchema.RetryReinject = _schema.AddSchemaElement(typeof(System.Boolean), @"RetryReinject", 0);
                MemberSchema.RetryReinject.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.RetryReinject.Tags[@"deprecated"] = @"Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead";
                // Security is held as Int64. The gemini::enumtypename tag names SmtpSecurity as
                // the enum its values belong to.
                MemberSchema.Security = _schema.AddSchemaElement(typeof(System.Int64), @"Security", 0);
                MemberSchema.Security.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.Security.Tags[@"gemini::enumtypename"] = @"SmtpSecurity";
                MemberSchema.Timeout = _schema.AddSchemaElement(typeof(System.Int64), @"Timeout", 0);
                MemberSchema.Timeout.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.UsePrivateCertificate = _schema.AddSchemaElement(typeof(System.Boolean), @"UsePrivateCertificate", 0);
                MemberSchema.UsePrivateCertificate.Tags[@"sqlfield"] = @"ExtendedData";
                MemberSchema.UseTLS = _schema.AddSchemaElement(typeof(System.Boolean), @"UseTLS", 0);
                MemberSchema.UseTLS.Tags[@"sqlfield"] = @"ExtendedData";
                // UseTLS stays in the schema only as a deprecated member. Its tag names Security
                // as the replacement.
                MemberSchema.UseTLS.Tags[@"deprecated"] = @"Version 20.0;Replaced by Security (STARTTLS_OPT, TLS)";
                MemberSchema.User = _schema.AddSchemaElement(typeof(System.String), @"User", 0);
                MemberSchema.User.Tags[@"sqlfield"] = @"ExtendedData";
                // Tenant is a pure relation. Its reverse side is the Relay member on Tenant, and
                // the tenant schema is requested with ignoreInitialization true.
                MemberSchema.Tenant = _schema.AddPureRelationElement(@"Tenant", TNT.Tenant.GetRFLClassSchema(true), @"Relay");
                MemberSchema.Tenant.Tags[@"gemini::generated"] = @"true";
                // Both reftype and reversereftype are single: one tenant links to at most one
                // connection through Relay, and one connection links to one tenant.
                MemberSchema.Tenant.Tags[@"gemini::reftype"] = @"single";
                MemberSchema.Tenant.Tags[@"gemini::reversereftype"] = @"single";
                _schema.Complete = true;
            }
        }
        #endregion Schema
        // Class specific public properties
        #region Members

        /// <summary>
        /// Property CertificateData<para/><br/>
        /// Private or public key to use for connecting the SMTP server<para/><br/>
        /// </summary>
        public string CertificateData
        {
            get
            {
                return m_wstrCertificateData;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.CertificateData, m_wstrCertificateData, value);
                this.m_wstrCertificateData = value;
            }
        }

        /// <summary>
        /// Property CertificatePassword<para/><br/>
        /// Password for private certificate<para/><br/>
        /// </summary>
        public string CertificatePassword
        {
            get
            {
                return m_wstrCertificatePassword;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.CertificatePassword, m_wstrCertificatePassword, value);
                this.m_wstrCertificatePassword = value;
            }
        }

        /// <summary>
        /// Property DisplayName<para/><br/>
        /// Display name of the SMTP connection<para/><br/>
        /// </summary>
        public string DisplayName
        {
            get
            {
                return m_wstrDisplayName;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                this.m_wstrDisplayName = value;
            }
        }

        /// <summary>
        /// Property Name<para/><br/>
        /// Name of the SMTP connection used for linking recipients<para/><br/>
        /// </summary>
        public string Name
        {
            get
            {
                return m_wstrName;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.Name, m_wstrName, value);
                this.m_wstrName = value;
            }
        }

        /// <summary>
        /// Property Password<para/><br/>
        /// Password of the SMTP account<para/><br/>
        /// </summary>
        public string Password
        {
            get
            {
                return m_wstrPassword;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.Password, m_wstrPassword, value);
                this.m_wstrPassword = value;
            }
        }

        /// <summary>
        /// Property Port<para/><br/>
        /// Port reference to the connection<para/><br/>
        /// </summary>
        public Int64 Port
        {
            get
            {
                return m_lngPort;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.Port, m_lngPort, value);
                this.m_lngPort = value;
            }
        }

        /// <summary>
        /// Property RetryDelaySecs<para/><br/>
        /// Number of seconds to wait between two retried deliveries<para/><br/>
        /// </summary>
        [Obsolete("Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead", false)]
        public Int64 RetryDelaySecs
        {
            get
            {
                return m_lngRetryDelaySecs;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.RetryDelaySecs, m_lngRetryDelaySecs, value);
                this.m_lngRetryDelaySecs = value;
            }
        }

        /// <summary>
        /// Property RetryMaxCount<para/><br/>
        /// Maximum number of retries<para/><br/>
        /// </summary>
        [Obsolete("Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead", false)]
        public Int64 RetryMaxCount
        {
            get
            {
                return m_lngRetryMaxCount;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.RetryMaxCount, m_lngRetryMaxCount, value);
                this.m_lngRetryMaxCount = value;
            }
        }

        /// <summary>
        /// Property RetryReinject<para/><br/>
        /// Reinject the message for re-try<para/><br/>
        /// </summary>
        [Obsolete("Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead", false)]
        public bool RetryReinject
        {
            get
            {
                return m_blnRetryReinject;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.RetryReinject, m_blnRetryReinject, value);
                this.m_blnRetryReinject = value;
            }
        }

        /// <summary>
        /// Property Security<para/><br/>
        /// Security type used for the SMTP connection<para/><br/>
        /// </summary>
        public Int64 Security
        {
            get
            {
                return m_enuSecurity;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.Security, m_enuSecurity, value);
                this.m_enuSecurity = value;
            }
        }

        /// <summary>
        /// Property Timeout<para/><br/>
        /// Timeout for SMTP connection<para/><br/>
        /// </summary>
        public Int64 Timeout
        {
            get
            {
                return m_lngTimeout;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.Timeout, m_lngTimeout, value);
                this.m_lngTimeout = value;
            }
        }

        /// <summary>
        /// Property UsePrivateCertificate<para/><br/>
        /// Use private certificate<para/><br/>
        /// </summary>
        public bool UsePrivateCertificate
        {
            get
            {
                return m_blnUsePrivateCertificate;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.UsePrivateCertificate, m_blnUsePrivateCertificate, value);
                this.m_blnUsePrivateCertificate = value;
            }
        }

        /// <summary>
        /// Property UseTLS<para/><br/>
        /// Use TLS for connecting the SMTP server<para/><br/>
        /// </summary>
        [Obsolete("Version 20.0;Replaced by Security (STARTTLS_OPT, TLS)", false)]
        public bool UseTLS
        {
            get
            {
                return m_blnUseTLS;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.UseTLS, m_blnUseTLS, value);
                this.m_blnUseTLS = value;
            }
        }

        /// <summary>
        /// Property User<para/><br/>
        /// User name of the SMTP account<para/><br/>
        /// </summary>
        public string User
        {
            get
            {
                return m_wstrUser;
            }
            set
            {
                // The member's value
                SetChanged(MemberSchema.User, m_wstrUser, value);
                this.m_wstrUser = value;
            }
        }

        /// <summary>
        /// Property Tenant<para/>
        /// </summary>
        public Tenant Tenant
        {
                // Retrieve the value
            get
                {
                // There is no backing field for the tenant. Each read looks up the tenant whose
                // Relay member refers to this object's ObjectID in DBContext.
                return MelvoRa.Gemini.Contexts.GetInstanceFrom<Tenant>(DBContext, Tenant.MemberSchema.Relay, ObjectID);
                }
            set
                {
                // The current tenant is read once through the getter, which performs a lookup.
                Tenant currentValue = Tenant;

                // This is a reference comparison, so any equality overloads on Tenant are
                // bypassed. The old tenant is unlinked only when a different tenant, or null, is
                // being assigned.
                if ( (object) currentValue != (object) value)
                    {
                    if (currentValue != null)
                        currentValue.Relay = null;
                    }

                // The link is written only on the tenant's side, through Relay. Assigning null
                // only clears the old link, and assigning the current tenant again sets its Relay
                // to this object again.
                if (value != null)
                    value.Relay = this;
                }
            }
        #endregion Members
        // Define factory methods/CTORs
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpConnection"/> class.
        /// </summary>
        public SmtpConnection() : base()
        {
            // Default member values
            m_wstrCertificateData = "";
            // Strings start as empty, not null, and numbers and flags start at zero or false. A
            // new record therefore has Port 0, Timeout 0 and Security 0 until they are set.
            m_wstrCertificatePassword = "";
            m_wstrDisplayName = "";
            m_wstrName = "";
            m_wstrPassword = "";
            m_lngPort = 0;
            m_lngRetryDelaySecs = 0;
            m_lngRetryMaxCount = 0;
            m_blnRetryReinject = false;
            m_enuSecurity = 0;
            m_lngTimeout = 0;
            m_blnUsePrivateCertificate = false;
            m_blnUseTLS = false;
            m_wstrUser = "";
        }

        /// <summary>
        /// Copy constructor, initializes a new instance of the <see cref="SmtpConnection"/> class.
        /// </summary>
        /// <param name="other"> Object to copy from.</param>
        public SmtpConnection(SmtpConnection other) : base(other)
        {
            // Copy members
            m_wstrCertificateData = other.m_wstrCertificateData;
            // Strings are immutable, so sharing the references with other gives the copy
            // independent values in practice. The base constructor copies the inherited state
            // first.
            m_wstrCertificatePassword = other.m_wstrCertificatePassword;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_wstrName = other.m_wstrName;
            m_wstrPassword = other.m_wstrPassword;
            m_lngPort = other.m_lngPort;
            m_lngRetryDelaySecs = other.m_lngRetryDelaySecs;
            m_lngRetryMaxCount = other.m_lngRetryMaxCount;
            m_blnRetryReinject = other.m_blnRetryReinject;
            m_enuSecurity = other.m_enuSecurity;
            m_lngTimeout = other.m_lngTimeout;
            m_blnUsePrivateCertificate = other.m_blnUsePrivateCertificate;
            m_blnUseTLS = other.m_blnUseTLS;
            m_wstrUser = other.m_wstrUser;
        }

        /// <summary>
        /// Returns the schema of this class.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // Passing false guarantees a fully built schema, unlike the Schema instance
                // property.
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Retrieves the schema of this class.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // Initialisation happens before the static field is returned, so the caller always
            // gets at least the shell.
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the schema of this instance.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This returns the static field directly, with no initialisation step. The field
                // is set once GetRFLClassSchema has run, for example through ClassSchema or the
                // CreateRFL registration.
                return _schema;
            }
        }

        /// <summary>
        /// Create a clone of this instance.
        /// </summary>
        /// <returns>SmtpConnection.</returns>
        public new SmtpConnection Clone()
        {
            // The cast holds because CloneRFL always returns a SmtpConnection built by the copy
            // constructor. The new modifier hides the base Clone and gives it a typed result.
            return (SmtpConnection) CloneRFL();
        }

        /// <summary>
        /// Create a clone of this instance.
        /// </summary>
        /// <returns>A new created copy of the instance.</returns>
        public override SellenorReflection CloneRFL()
        {
            // The clone is a copy of the member values made through the copy constructor. The
            // tenant link is not copied, because it is looked up from the relation when Tenant is
            // read.
            return new SmtpConnection(this);
        }

        /// <summary>
        /// Reflection creation function (callback) for RFL schema registration.
        /// </summary>
        /// <returns>SellenorReflection.</returns>
        private static SellenorReflection CreateRFL()
        {
            // The factory registered with the schema uses the default constructor, so reflected
            // instances start with the same defaults as new SmtpConnection().
            return new SmtpConnection();
        }

        #endregion Constructors
        // Auto generated class schema container. Used for debugging and intellisense (DEV)
        #region AutoGenerated

        /// <summary>
        /// Container for SmtpConnection's schema. (DEV/TOOL use)
        /// </summary>
        public class MemberSchema : SellenorDBEntityTenant.MemberSchema
        {
            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement CertificateData { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement CertificatePassword { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement DisplayName { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement Name { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement Password { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement Port { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement RetryDelaySecs { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement RetryMaxCount { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement RetryReinject { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement Security { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement Timeout { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement UsePrivateCertificate { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement UseTLS { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement User { get; internal set; }

            /// <summary>
            /// Member's schema info <see cref="SellenorRFLSchemaElement"/>.
            /// </summary>	
            public static SellenorRFLSchemaElement Tenant { get; internal set; }
        }
        #endregion AutoGenerated
    }
}
