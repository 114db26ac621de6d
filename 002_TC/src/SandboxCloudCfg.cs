/*
 * Holds sandbox and cloud settings as a persisted entity: enum codes, a threshold and a timeout as
 * longs, a URL string, two flags and a reference to a ProxyServer. Its static schema is created on
 * the first request and filled in once, with the base entity schema as parent. The nested
 * MemberSchema handles let each setter report the changed member through SetChanged before the
 * field is overwritten. The CloudProxy and CloudProxy_RefID accessors read and write the same
 * stored ID. New instances start with OperationMode 3, and copies take every field except the
 * proxy reference.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;
using TC;

///<summary>
///Autogenerierte Klasse(TC.SandboxCloudCfg)
///</summary>

namespace TC
{
    public class SandboxCloudCfg : SellenorDBEntityTC
    {
        #region Attributes
        /// <summary>
        /// Enum codes are stored as long; InitSchema names their enum types, ProxySettings and
        /// SandboxOperationMode, only by tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuCloudProxySetting;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuOperationMode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngSandboxThreshold;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngSandboxTimeout;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrSandboxUrl;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnUseHash;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnUseSandbox;
        /// <summary>
        /// ID of the referenced ProxyServer, 0 until one is set. The multi reverse tag in
        /// InitSchema lets many configurations point at one proxy.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refCloudProxy;
        #endregion
        #region Schema
        private static SellenorRFLSchema _schema = null;
        /// <summary>
        /// Uses the same two-stage setup as the other entities here: the schema object always
        /// exists after any call, but members are added only on a call with false while Complete is
        /// unset.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory)CreateRFL, "sbcdcfg", "SandboxCloudCfg", "urn:schemas:group-ag:content-classes:sandboxcloudcfg", "SandboxCloudCfg", typeof(SandboxCloudCfg).Namespace);
            }

            if (!ignoreInitialization & !_schema.Complete)
            {
                // The base schema is completed first with false, so the parent is whole before it
                // is linked.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "sbcdcfg";
                #region MemberSchema
                MemberSchema.CloudProxySetting = _schema.AddSchemaElement(typeof(long), "CloudProxySetting");
                MemberSchema.CloudProxySetting.Tags["gemini::enumtypename"] = "ProxySettings";
                MemberSchema.OperationMode = _schema.AddSchemaElement(typeof(long), "OperationMode");
                MemberSchema.OperationMode.Tags["gemini::enumtypename"] = "SandboxOperationMode";
                MemberSchema.SandboxThreshold = _schema.AddSchemaElement(typeof(long), "SandboxThreshold");
                MemberSchema.SandboxTimeout = _schema.AddSchemaElement(typeof(long), "SandboxTimeout");
                MemberSchema.SandboxUrl = _schema.AddSchemaElement(typeof(string), "SandboxUrl");
                MemberSchema.UseHash = _schema.AddSchemaElement(typeof(bool), "UseHash");
                MemberSchema.UseSandbox = _schema.AddSchemaElement(typeof(bool), "UseSandbox");
                // The ProxyServer schema is fetched with true, so the link needs only that schema
                // object, not its members. "SandboxCloudCfgs" is passed here and repeated in the
                // oppositereferencename tag below.
                MemberSchema.CloudProxy = _schema.AddRelationSchemaElement(typeof(ProxyServer), "CloudProxy_RefID", ProxyServer.GetRFLClassSchema(true), "SandboxCloudCfgs");
                MemberSchema.CloudProxy.Tags["oppositereferencename"] = "SandboxCloudCfgs";
                MemberSchema.CloudProxy.Tags["gemini::reftype"] = "single";
                // Single on this side and multi in reverse: each configuration refers to at most
                // one proxy, while one proxy can be referenced by many configurations.
                MemberSchema.CloudProxy.Tags["gemini::reversereftype"] = "multi";
                #endregion
                // Set only after every element has been added, so later calls skip the whole
                // block.
                _schema.Complete = true;
            }
        }
        #endregion
        #region Attribute-Accessors
        public long CloudProxySetting
        {
            get
            {
                return m_enuCloudProxySetting;
            }
            set
            {
                // The old value is still in the field when SetChanged runs, which is what it needs
                // to compare against the new one.
                SetChanged(MemberSchema.CloudProxySetting, m_enuCloudProxySetting, value);
                m_enuCloudProxySetting = value;
            }
        }
        public long OperationMode
        {
            get
            {
                return m_enuOperationMode;
            }
            set
            {
                SetChanged(MemberSchema.OperationMode, m_enuOperationMode, value);
                m_enuOperationMode = value;
            }
        }
        public long SandboxThreshold
        {
            get
            {
                return m_lngSandboxThreshold;
            }
            set
            {
                SetChanged(MemberSchema.SandboxThreshold, m_lngSandboxThreshold, value);
                m_lngSandboxThreshold = value;
            }
        }
        public long SandboxTimeout
        {
            get
            {
                return m_lngSandboxTimeout;
            }
            set
            {
                SetChanged(MemberSchema.SandboxTimeout, m_lngSandboxTimeout, value);
                m_lngSandboxTimeout = value;
            }
        }
        public string SandboxUrl
        {
            get
            {
                return m_wstrSandboxUrl;
            }
            set
            {
                SetChanged(MemberSchema.SandboxUrl, m_wstrSandboxUrl, value);
                m_wstrSandboxUrl = value;
            }
        }
        public bool UseHash
        {
            get
            {
                return m_blnUseHash;
            }
            set
            {
                SetChanged(MemberSchema.UseHash, m_blnUseHash, value);
                m_blnUseHash = value;
            }
        }
        public bool UseSandbox
        {
            get
            {
                return m_blnUseSandbox;
            }
            set
            {
                SetChanged(MemberSchema.UseSandbox, m_blnUseSandbox, value);
                m_blnUseSandbox = value;
            }
        }
        #endregion
        #region Reference-Accessors
        public ProxyServer CloudProxy
        {
            get
            {
                // Looks the proxy up from the stored ID in this entity's DBContext on each read;
                // no object reference is kept.
                return Contexts.GetInstance<ProxyServer>(DBContext, m_refCloudProxy);
            }
            set
            {
                // Stores only the ID. Both this setter and CloudProxy_RefID report
                // MemberSchema.CloudProxy as the changed member.
                var newRefID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.CloudProxy, m_refCloudProxy, newRefID);
                m_refCloudProxy = newRefID;
            }
        }
        public long CloudProxy_RefID
        {
            get
            {
                return m_refCloudProxy;
            }
            set
            {
                SetChanged(MemberSchema.CloudProxy, m_refCloudProxy, value);
                m_refCloudProxy = value;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// All fields start at zero, false or an empty string, and then OperationMode is
        /// overwritten with 3, the only non-zero default.
        /// </summary>
        public SandboxCloudCfg() 
        {
            m_enuCloudProxySetting = 0;
            m_enuOperationMode = 0;
            m_lngSandboxThreshold = 0;
            m_lngSandboxTimeout = 0;
            m_wstrSandboxUrl = "";
            m_blnUseHash = false;
            m_blnUseSandbox = false;
            m_refCloudProxy = 0;
            m_enuOperationMode = 3;
        }
        /// <summary>
        /// Copies the seven setting fields after the base copy; m_refCloudProxy is not copied, so
        /// the copy's CloudProxy_RefID is 0.
        /// </summary>
        public SandboxCloudCfg(SandboxCloudCfg other) : base((SellenorDBEntityTC)other)
        {
            m_enuCloudProxySetting = other.m_enuCloudProxySetting;
            m_enuOperationMode = other.m_enuOperationMode;
            m_lngSandboxThreshold = other.m_lngSandboxThreshold;
            m_lngSandboxTimeout = other.m_lngSandboxTimeout;
            m_wstrSandboxUrl = other.m_wstrSandboxUrl;
            m_blnUseHash = other.m_blnUseHash;
            m_blnUseSandbox = other.m_blnUseSandbox;
        }
        #endregion
        #region RFL
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the static field without initializing it, unlike ClassSchema, which completes
        /// the schema first.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        /// <summary>
        /// Typed wrapper over CloneRFL, which builds the copy through the copy constructor.
        /// </summary>
        public new SandboxCloudCfg Clone()
        {
            return (SandboxCloudCfg)CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new SandboxCloudCfg(this);
        }
        /// <summary>
        /// Passed to the schema as its factory, so instances created by the schema get the defaults
        /// above, including OperationMode 3.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new SandboxCloudCfg();
        }
        /// <summary>
        /// The handles are filled in by InitSchema and stay null until the schema has been
        /// completed.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement CloudProxySetting { get; internal set; }
            public static SellenorRFLSchemaElement OperationMode { get; internal set; }
            public static SellenorRFLSchemaElement SandboxThreshold { get; internal set; }
            public static SellenorRFLSchemaElement SandboxTimeout { get; internal set; }
            public static SellenorRFLSchemaElement SandboxUrl { get; internal set; }
            public static SellenorRFLSchemaElement UseHash { get; internal set; }
            public static SellenorRFLSchemaElement UseSandbox { get; internal set; }
            public static SellenorRFLSchemaElement CloudProxy { get; internal set; }
        }
        #endregion
    }
}
