/*
 * Defines a persistent record of web-service connection settings (server, port, credentials, URL,
 * certificate path, proxy choice) and its links to a proxy server, an external program, a
 * key-management program and update information. Every attribute setter passes the member's schema
 * element with the old and new value to SetChanged before storing the new value. The proxy link is
 * held here as a numeric object ID, while the other three links are found by asking Contexts for
 * the object whose back-reference member points at this ObjectID. A single static schema is built
 * lazily by InitSchema, and the MemberSchema slots stay null until it has run completely.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// Entity class whose metadata comes from the static schema below and whose base type supplies
    /// SetChanged, DBContext and ObjectID.
    /// </summary>
    public class WebServiceDefinition : SellenorDBEntityTC
    {
        /// <summary>
        /// Each slot is assigned exactly once, inside InitSchema, so setters that use these
        /// elements depend on ClassSchema or GetRFLClassSchema(false) having been called first.
        /// </summary>
        public class MemberSchema 					// strongly typed member schema access
            : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement PathToTrustedCertificates { get; internal set; }
            public static SellenorRFLSchemaElement ProxySetting { get; internal set; }
            public static SellenorRFLSchemaElement ServerName { get; internal set; }
            public static SellenorRFLSchemaElement ServerPort { get; internal set; }
            public static SellenorRFLSchemaElement ServerUserName { get; internal set; }
            public static SellenorRFLSchemaElement ServerUserPassword { get; internal set; }
            public static SellenorRFLSchemaElement UseSecureConnection { get; internal set; }
            public static SellenorRFLSchemaElement WebServiceUrl { get; internal set; }
            public static SellenorRFLSchemaElement ExtProgKMS { get; internal set; }
            public static SellenorRFLSchemaElement ExtProgram { get; internal set; }
            public static SellenorRFLSchemaElement Proxy { get; internal set; }
            public static SellenorRFLSchemaElement UpdateInfo { get; internal set; }
        }

        // attributes
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String m_wstrPathToTrustedCertificates;
        /// <summary>
        /// Held as a plain Int64, although the schema tags this member with the enum type name
        /// ProxySettings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64 m_enuProxySetting;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String m_wstrServerName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64 m_lngServerPort;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String m_wstrServerUserName;
        /// <summary>
        /// Kept in memory exactly as assigned; only the schema element carries the DBEncrypt tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String m_wstrServerUserPassword;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Boolean m_blnUseSecureConnection;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String m_wstrWebServiceUrl;

        // relations
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64 m_refProxy;

        // Use following functions for type safe attribute access
        public String PathToTrustedCertificates
        {
            get
            {
                return m_wstrPathToTrustedCertificates;
            }
            set
            {
                // SetChanged must see the old value, so it is called before the field is
                // overwritten; swapping these two lines would report the new value as both old and
                // new.
                SetChanged(MemberSchema.PathToTrustedCertificates, m_wstrPathToTrustedCertificates, value);
                m_wstrPathToTrustedCertificates = value;
            }
        }

        public Int64 ProxySetting
        {
            get
            {
                return m_enuProxySetting;
            }
            set
            {
                SetChanged(MemberSchema.ProxySetting, m_enuProxySetting, value);
                m_enuProxySetting = value;
            }
        }

        public String ServerName
        {
            get
            {
                return m_wstrServerName;
            }
            set
            {
                SetChanged(MemberSchema.ServerName, m_wstrServerName, value);
                m_wstrServerName = value;
            }
        }

        public Int64 ServerPort
        {
            get
            {
                return m_lngServerPort;
            }
            set
            {
                SetChanged(MemberSchema.ServerPort, m_lngServerPort, value);
                m_lngServerPort = value;
            }
        }

        public String ServerUserName
        {
            get
            {
                return m_wstrServerUserName;
            }
            set
            {
                SetChanged(MemberSchema.ServerUserName, m_wstrServerUserName, value);
                m_wstrServerUserName = value;
            }
        }

        public String ServerUserPassword
        {
            get
            {
                return m_wstrServerUserPassword;
            }
            set
            {
                SetChanged(MemberSchema.ServerUserPassword, m_wstrServerUserPassword, value);
                m_wstrServerUserPassword = value;
            }
        }

        public Boolean UseSecureConnection
        {
            get
            {
                return m_blnUseSecureConnection;
            }
            set
            {
                SetChanged(MemberSchema.UseSecureConnection, m_blnUseSecureConnection, value);
                m_blnUseSecureConnection = value;
            }
        }

        public String WebServiceUrl
        {
            get
            {
                return m_wstrWebServiceUrl;
            }
            set
            {
                SetChanged(MemberSchema.WebServiceUrl, m_wstrWebServiceUrl, value);
                m_wstrWebServiceUrl = value;
            }
        }

        /// <summary>
        /// No field backs this link: the getter searches for the EPKMS whose WebServicePrivate
        /// member refers to this ObjectID, so the link is owned and stored on the EPKMS side.
        /// </summary>
        public EPKMS ExtProgKMS
        {
            get
            {
                return Contexts.GetInstanceFrom<EPKMS>(DBContext, TC.EPKMS.MemberSchema.WebServicePrivate, ObjectID);
            }

            set
            {
                // The setter keeps the one-to-one link consistent from the other side. With
                // current A and value B, A.WebServicePrivate becomes null and then
                // B.WebServicePrivate becomes this. When value equals the current object, only the
                // second step runs. When value is null, only A is detached.
                var currentValue = this.ExtProgKMS;

                if (currentValue != value)
                {
                    if (currentValue != null)
                    {
                        currentValue.WebServicePrivate = null;
                    }
                }

                if (value != null)
                {
                    value.WebServicePrivate = this;
                }
            }
        }

        /// <summary>
        /// Resolved like ExtProgKMS, but through the WebService member of ExternalProgram, and the
        /// setter follows the same detach-then-attach sequence on that member.
        /// </summary>
        public ExternalProgram ExtProgram
        {
            get
            {
                return Contexts.GetInstanceFrom<ExternalProgram>(DBContext, TC.ExternalProgram.MemberSchema.WebService, ObjectID);
            }

            set
            {
                var currentValue = this.ExtProgram;

                if (currentValue != value)
                {
                    if (currentValue != null)
                    {
                        currentValue.WebService = null;
                    }
                }

                if (value != null)
                {
                    value.WebService = this;
                }
            }
        }

        /// <summary>
        /// Only the ID is stored; the getter resolves it through Contexts on every access, so it
        /// reflects whatever object that ID names in the current DBContext.
        /// </summary>
        public ProxyServer Proxy
        {
            get
            {
                return Contexts.GetInstance<TC.ProxyServer>(DBContext, m_refProxy);
            }

            set
            {
                // The object is reduced to its ID before change tracking, so SetChanged compares
                // two IDs rather than two objects.
                Int64 lobjID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Proxy, m_refProxy, lobjID);
                m_refProxy = lobjID;
            }
        }

        /// <summary>
        /// Raw-ID access to the same link; it reports changes under the same Proxy schema element
        /// as the object-typed property, so both paths are recorded identically.
        /// </summary>
        public Int64 Proxy_RefID
        {
            get
            {
                return m_refProxy;
            }

            set
            {
                SetChanged(MemberSchema.Proxy, m_refProxy, value);
                m_refProxy = value;
            }
        }

        /// <summary>
        /// Another externally owned one-to-one link, found through the WebService member of
        /// UpdateInfo and updated by detaching the previous holder before attaching the new one.
        /// </summary>
        public UpdateInfo UpdateInfo
        {
            get
            {
                return Contexts.GetInstanceFrom<UpdateInfo>(DBContext, TC.UpdateInfo.MemberSchema.WebService, ObjectID);
            }

            set
            {
                var currentValue = this.UpdateInfo;

                if (currentValue != value)
                {
                    if (currentValue != null)
                    {
                        currentValue.WebService = null;
                    }
                }

                if (value != null)
                {
                    value.WebService = this;
                }
            }
        }

        /// <summary>
        /// Strings start empty rather than null, and numeric members, including the proxy ID, start
        /// at 0.
        /// </summary>
        public WebServiceDefinition()
            : base()
        {
            m_wstrPathToTrustedCertificates = "";
            m_enuProxySetting = 0L;
            m_wstrServerName = "";
            m_lngServerPort = 0L;
            m_wstrServerUserName = "";
            m_wstrServerUserPassword = "";
            m_blnUseSecureConnection = false;
            m_wstrWebServiceUrl = "";
            m_refProxy = 0L;
        }

        /// <summary>
        /// Copies the eight attribute fields only; m_refProxy keeps its default 0, and the three
        /// externally owned links are not held on this object.
        /// </summary>
        public WebServiceDefinition(WebServiceDefinition other)
            : base(other)
        {
            m_wstrPathToTrustedCertificates = other.m_wstrPathToTrustedCertificates;
            m_enuProxySetting = other.m_enuProxySetting;
            m_wstrServerName = other.m_wstrServerName;
            m_lngServerPort = other.m_lngServerPort;
            m_wstrServerUserName = other.m_wstrServerUserName;
            m_wstrServerUserPassword = other.m_wstrServerUserPassword;
            m_blnUseSecureConnection = other.m_blnUseSecureConnection;
            m_wstrWebServiceUrl = other.m_wstrWebServiceUrl;
        }

        /// <summary>
        /// One schema instance shared by every WebServiceDefinition, created on first demand in
        /// InitSchema.
        /// </summary>
        private static SellenorRFLSchema _schema;

        // Use once for registration purposes if no other access is used
        public static SellenorRFLSchema ClassSchema                    // static readonly instance of this class's schema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// With ignoreInitialization true, the schema object is returned as soon as it exists,
        /// possibly without its elements. InitSchema passes true for related classes so that
        /// mutually referencing schemas do not recurse into each other's full initialization.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the field directly without triggering initialization, so it is null until the
        /// class schema has been requested at least once.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created only once; later calls reuse it and only decide whether
            // element setup is still needed.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "wsdef", "WebServiceDefinition",
                                              "urn:schemas:group-ag:content-classes:webservicedefinition", "WebServiceDefinition",
                                              typeof(WebServiceDefinition).Namespace);
            }

            // Skips element setup when the caller asked for a bare schema or when setup has
            // already finished, so elements are never added twice after completion.
            if (ignoreInitialization || _schema.Complete)
            {
                return;
            }

            // setup schema elements
            _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
            // The parent link makes this schema extend the base entity schema, which is fully
            // initialized here by passing false.
            _schema.Tags["classkey"] = "wsdef";
            _schema.Tags["language"] = "lss";
            MemberSchema.PathToTrustedCertificates = _schema.AddSchemaElement(typeof(String), "PathToTrustedCertificates", 0);
            MemberSchema.ProxySetting = _schema.AddSchemaElement(typeof(Int64), "ProxySetting", 0);
            // Attaches the enum type name to the stored Int64 so schema consumers can interpret
            // the number as a ProxySettings value.
            MemberSchema.ProxySetting.Tags["gemini::enumtypename"] = "ProxySettings";
            MemberSchema.ServerName = _schema.AddSchemaElement(typeof(String), "ServerName", 0);
            MemberSchema.ServerPort = _schema.AddSchemaElement(typeof(Int64), "ServerPort", 0);
            MemberSchema.ServerUserName = _schema.AddSchemaElement(typeof(String), "ServerUserName", 0);
            MemberSchema.ServerUserPassword = _schema.AddSchemaElement(typeof(String), "ServerUserPassword", 0);
            // Marks the password element for database-level encryption through the schema tag; the
            // property code itself applies no transformation.
            MemberSchema.ServerUserPassword.Tags["DBEncrypt"] = "true";
            MemberSchema.UseSecureConnection = _schema.AddSchemaElement(typeof(Boolean), "UseSecureConnection", 0);
            MemberSchema.WebServiceUrl = _schema.AddSchemaElement(typeof(String), "WebServiceUrl", 0);
            // A pure relation adds no stored member on this side; it names the reverse member
            // WebServicePrivate on EPKMS, which the ExtProgKMS getter and setter use.
            MemberSchema.ExtProgKMS = _schema.AddPureRelationElement("ExtProgKMS", TC.EPKMS.GetRFLClassSchema(true), "WebServicePrivate", String.Empty);
            MemberSchema.ExtProgKMS.Tags["gemini::generated"] = "true";
            MemberSchema.ExtProgKMS.Tags["gemini::reftype"] = "single";
            MemberSchema.ExtProgKMS.Tags["gemini::reversereftype"] = "single";
            MemberSchema.ExtProgram = _schema.AddPureRelationElement("ExtProgram", TC.ExternalProgram.GetRFLClassSchema(true), "WebService", String.Empty);
            MemberSchema.ExtProgram.Tags["gemini::generated"] = "true";
            MemberSchema.ExtProgram.Tags["gemini::reftype"] = "single";
            MemberSchema.ExtProgram.Tags["gemini::reversereftype"] = "single";
            // Unlike the pure relations, this element is stored in Proxy_RefID on this class, with
            // WebServices named as the opposite reference on ProxyServer.
            MemberSchema.Proxy = _schema.AddRelationSchemaElement(typeof(ProxyServer), "Proxy_RefID", TC.ProxyServer.GetRFLClassSchema(true), "WebServices");
            MemberSchema.Proxy.Tags["aggregate"] = "aggregate";
            MemberSchema.Proxy.Tags["oppositereferencename"] = "WebServices";
            MemberSchema.Proxy.Tags["gemini::reftype"] = "single";
            MemberSchema.Proxy.Tags["gemini::reversereftype"] = "single";
            MemberSchema.UpdateInfo = _schema.AddPureRelationElement("UpdateInfo", TC.UpdateInfo.GetRFLClassSchema(true), "WebService", String.Empty);
            MemberSchema.UpdateInfo.Tags["gemini::generated"] = "true";
            MemberSchema.UpdateInfo.Tags["gemini::reftype"] = "single";
            MemberSchema.UpdateInfo.Tags["gemini::reversereftype"] = "single";
            // Set only after every element is added, so later calls with ignoreInitialization
            // false stop at the Complete check above.
            _schema.Complete = true;
        }

        /// <summary>
        /// Hides the base Clone with a typed version; the cast is sound because CloneRFL below
        /// always builds a WebServiceDefinition.
        /// </summary>
        public new WebServiceDefinition Clone()
        {
            return (WebServiceDefinition)CloneRFL();
        }

        /// <summary>
        /// Cloning goes through the copy constructor, so a clone has the same attributes but no
        /// proxy ID.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new WebServiceDefinition(this);
        }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create so the framework can create empty instances when
        /// loading.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            // Produces an instance with the same empty-string and zero defaults as the
            // parameterless constructor.
            return new WebServiceDefinition();
        }
    }
}
