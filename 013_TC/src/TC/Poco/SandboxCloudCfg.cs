/*
 * Mirrors a TC.SandboxCloudCfg entity as a JSON-serializable object and copies data between the
 * two in both directions. FillAutomatically reads the entity into the public fields, and
 * ExportToGeminiObject writes the scalar fields back. ExportReferencedObjects writes the linked
 * objects back through a context. Each linked member is carried either as an embedded object or as
 * a lightweight reference, chosen by the ImportReferenceHandling or ExportReferenceHandling
 * dictionaries. Per-field ignore flags can block single scalar fields in either direction. The
 * five scalar fields and three links declared on TC.EPAVSophosCfg are only read or written when
 * the entity really is that subtype.
 */
using System.Linq;

namespace TC.Poco
{
    using OBDALIA.Poco;
#pragma warning disable CS1591

    /// <summary>
    /// Every public field is nullable or a reference type, so null means "not set". The JSON
    /// attribute on each field leaves nulls out of the output, so a serialized instance only
    /// carries the values that were set.
    /// </summary>
    public class SandboxCloudCfg : SellenorDBEntityTC
    {
        /// <summary>
        /// This field and the four after it are read and written only when the entity is a
        /// TC.EPAVSophosCfg. For any other SandboxCloudCfg they stay at whatever value they already
        /// hold.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OptionalDNSServers;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomerID;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TopLevelDomain;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServerList;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? SandboxTarget;

        /// <summary>
        /// Sophos3Engine and Sophos3Engine_Ref form a pair. FillAutomatically fills at most one of
        /// them: the embedded object when the import entry is non-null, the reference when it is
        /// null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ExternalProgram Sophos3Engine;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject Sophos3Engine_Ref;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ExternalProgram Sophos4Engine;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject Sophos4Engine_Ref;

        /// <summary>
        /// SophosCallParam and its _Ref twin follow the same embedded-or-reference pairing as the
        /// engine fields. They are typed as EPAVCallParams on this side.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EPAVCallParams SophosCallParam;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public EPAVCallParams.ReferenceObject SophosCallParam_Ref;

        /// <summary>
        /// From here on, the scalar fields map to members of TC.SandboxCloudCfg itself. They are
        /// copied for every entity, whatever its subtype.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? UseSandbox;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? UseHash;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? SandboxThreshold;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? SandboxTimeout;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SandboxUrl;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? CloudProxySetting;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? OperationMode;

        /// <summary>
        /// CloudProxy and CloudProxy_Ref are keyed by TC.SandboxCloudCfg.MemberSchema.CloudProxy
        /// rather than by the EPAVSophosCfg schema. Because of that, they are handled even when the
        /// entity is not the Sophos subtype.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ProxyServer CloudProxy;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ProxyServer.ReferenceObject CloudProxy_Ref;

        /// <summary>
        /// Imposes no precondition for creation: it always succeeds and reports no message.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        /// <summary>
        /// Copies values from the entity into this object. The direct cast throws
        /// InvalidCastException if e is not a TC.SandboxCloudCfg. The base class fills its own
        /// members first, before any field of this class is touched.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            var x = (TC.SandboxCloudCfg)e;
            base.FillAutomatically(x, noid);

            // The as-cast yields null for any SandboxCloudCfg that is not an EPAVSophosCfg. In
            // that case the whole block is skipped, and the five scalar fields and three links
            // below keep their previous values.
            var entSophosCfg = x as TC.EPAVSophosCfg;
            if (entSophosCfg != null)
            {
                // A true ignore flag leaves the field untouched rather than clearing it. So a
                // value set on this object before the fill survives.
                if (!OptionalDNSServers_Gemini2Poco_Ignore)
                {
                    OptionalDNSServers = entSophosCfg.OptionalDNSServers;
                }
                if (!CustomerID_Gemini2Poco_Ignore)
                {
                    CustomerID = entSophosCfg.CustomerID;
                }
                if (!TopLevelDomain_Gemini2Poco_Ignore)
                {
                    TopLevelDomain = entSophosCfg.TopLevelDomain;
                }
                if (!ServerList_Gemini2Poco_Ignore)
                {
                    ServerList = entSophosCfg.ServerList;
                }
                if (!SandboxTarget_Gemini2Poco_Ignore)
                {
                    SandboxTarget = entSophosCfg.SandboxTarget;
                }
                // Each link follows the same decision. With no dictionary key, nothing is filled.
                // With a null source on the entity, nothing is filled either. A null entry builds
                // a ReferenceObject, and a non-null entry builds an embedded copy that receives
                // noid and the entry. Example: mapping Sophos3Engine to null sets only
                // Sophos3Engine_Ref and leaves Sophos3Engine null.
                if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos3Engine))
                {
                    var src = entSophosCfg.Sophos3Engine;
                    if (src != null)
                    {
                        // The key was checked above, so the indexer cannot throw here. A null
                        // value is a meaningful entry, not a missing one.
                        var importInfo = ImportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos3Engine];
                        if (importInfo == null)
                        {
                            Sophos3Engine_Ref = new ExternalProgram.ReferenceObject();
                            Sophos3Engine_Ref.Fill(src);
                        }
                        else
                        {
                            Sophos3Engine = new ExternalProgram();
                            Sophos3Engine.FillEmbedded(src, noid, importInfo);
                        }
                    }
                }
                // Same decision as for Sophos3Engine. The source is entSophosCfg.Sophos4Engine and
                // the schema key is Sophos4Engine.
                if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos4Engine))
                {
                    var src = entSophosCfg.Sophos4Engine;
                    if (src != null)
                    {
                        var importInfo = ImportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos4Engine];
                        if (importInfo == null)
                        {
                            Sophos4Engine_Ref = new ExternalProgram.ReferenceObject();
                            Sophos4Engine_Ref.Fill(src);
                        }
                        else
                        {
                            Sophos4Engine = new ExternalProgram();
                            Sophos4Engine.FillEmbedded(src, noid, importInfo);
                        }
                    }
                }
                // Same decision again for the call-parameter link. The embedded form is an
                // EPAVCallParams.
                if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.SophosCallParam))
                {
                    var src = entSophosCfg.SophosCallParam;
                    if (src != null)
                    {
                        var importInfo = ImportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.SophosCallParam];
                        if (importInfo == null)
                        {
                            SophosCallParam_Ref = new EPAVCallParams.ReferenceObject();
                            SophosCallParam_Ref.Fill(src);
                        }
                        else
                        {
                            SophosCallParam = new EPAVCallParams();
                            SophosCallParam.FillEmbedded(src, noid, importInfo);
                        }
                    }
                }
            }
            // These seven fields read from x directly, so they are filled even when the entity is
            // not an EPAVSophosCfg. Only the scalar fields have ignore flags. The links are
            // governed solely by the handling dictionaries.
            if (!UseSandbox_Gemini2Poco_Ignore)
            {
                UseSandbox = x.UseSandbox;
            }
            if (!UseHash_Gemini2Poco_Ignore)
            {
                UseHash = x.UseHash;
            }
            if (!SandboxThreshold_Gemini2Poco_Ignore)
            {
                SandboxThreshold = x.SandboxThreshold;
            }
            if (!SandboxTimeout_Gemini2Poco_Ignore)
            {
                SandboxTimeout = x.SandboxTimeout;
            }
            if (!SandboxUrl_Gemini2Poco_Ignore)
            {
                SandboxUrl = x.SandboxUrl;
            }
            if (!CloudProxySetting_Gemini2Poco_Ignore)
            {
                CloudProxySetting = x.CloudProxySetting;
            }
            if (!OperationMode_Gemini2Poco_Ignore)
            {
                OperationMode = x.OperationMode;
            }
            // CloudProxy uses the SandboxCloudCfg schema key, so it is processed for every entity,
            // and it runs after all the scalar fields.
            if (ImportReferenceHandling.ContainsKey(TC.SandboxCloudCfg.MemberSchema.CloudProxy))
            {
                var src = x.CloudProxy;
                if (src != null)
                {
                    var importInfo = ImportReferenceHandling[TC.SandboxCloudCfg.MemberSchema.CloudProxy];
                    if (importInfo == null)
                    {
                        CloudProxy_Ref = new ProxyServer.ReferenceObject();
                        CloudProxy_Ref.Fill(src);
                    }
                    else
                    {
                        CloudProxy = new ProxyServer();
                        CloudProxy.FillEmbedded(src, noid, importInfo);
                    }
                }
            } // ImportReferenceHandling
        }

        /// <summary>
        /// Hands the data protector down to the embedded link objects only; the _Ref fields are
        /// never passed to it. For each member the import entry wins. If the key exists in
        /// ImportReferenceHandling, the export dictionary is not consulted, even when the import
        /// value is null. Example: import maps Sophos3Engine to null and export maps it to an
        /// entry; Protect is then not called for Sophos3Engine.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos3Engine))
            {
                var importInfo = ImportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos3Engine];
                if (importInfo != null)
                {
                    // The null-conditional call makes an unfilled embedded field a no-op instead
                    // of an exception.
                    Sophos3Engine?.Protect(dataProtector);
                }
            }
            else
            if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos3Engine))
            {
                var exportInfo = ExportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos3Engine];
                if (exportInfo != null)
                {
                    Sophos3Engine?.Protect(dataProtector);
                }
            }
            // Same import-then-export selection as for Sophos3Engine, applied to Sophos4Engine.
            if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos4Engine))
            {
                var importInfo = ImportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos4Engine];
                if (importInfo != null)
                {
                    Sophos4Engine?.Protect(dataProtector);
                }
            }
            else
            if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos4Engine))
            {
                var exportInfo = ExportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos4Engine];
                if (exportInfo != null)
                {
                    Sophos4Engine?.Protect(dataProtector);
                }
            }
            // Same selection, applied to SophosCallParam.
            if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.SophosCallParam))
            {
                var importInfo = ImportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.SophosCallParam];
                if (importInfo != null)
                {
                    SophosCallParam?.Protect(dataProtector);
                }
            }
            else
            if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.SophosCallParam))
            {
                var exportInfo = ExportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.SophosCallParam];
                if (exportInfo != null)
                {
                    SophosCallParam?.Protect(dataProtector);
                }
            }
            // Same selection, applied to CloudProxy under its SandboxCloudCfg schema key.
            if (ImportReferenceHandling.ContainsKey(TC.SandboxCloudCfg.MemberSchema.CloudProxy))
            {
                var importInfo = ImportReferenceHandling[TC.SandboxCloudCfg.MemberSchema.CloudProxy];
                if (importInfo != null)
                {
                    CloudProxy?.Protect(dataProtector);
                }
            }
            else
            if (ExportReferenceHandling.ContainsKey(TC.SandboxCloudCfg.MemberSchema.CloudProxy))
            {
                var exportInfo = ExportReferenceHandling[TC.SandboxCloudCfg.MemberSchema.CloudProxy];
                if (exportInfo != null)
                {
                    CloudProxy?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Uses exactly the same member selection as ProtectAutomatically. If both dictionaries are
        /// unchanged between the two calls, the same embedded objects are unprotected that were
        /// protected.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos3Engine))
            {
                var importInfo = ImportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos3Engine];
                if (importInfo != null)
                {
                    Sophos3Engine?.Unprotect(dataProtector);
                }
            }
            else
            if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos3Engine))
            {
                var exportInfo = ExportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos3Engine];
                if (exportInfo != null)
                {
                    Sophos3Engine?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos4Engine))
            {
                var importInfo = ImportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos4Engine];
                if (importInfo != null)
                {
                    Sophos4Engine?.Unprotect(dataProtector);
                }
            }
            else
            if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos4Engine))
            {
                var exportInfo = ExportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos4Engine];
                if (exportInfo != null)
                {
                    Sophos4Engine?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.SophosCallParam))
            {
                var importInfo = ImportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.SophosCallParam];
                if (importInfo != null)
                {
                    SophosCallParam?.Unprotect(dataProtector);
                }
            }
            else
            if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.SophosCallParam))
            {
                var exportInfo = ExportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.SophosCallParam];
                if (exportInfo != null)
                {
                    SophosCallParam?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.SandboxCloudCfg.MemberSchema.CloudProxy))
            {
                var importInfo = ImportReferenceHandling[TC.SandboxCloudCfg.MemberSchema.CloudProxy];
                if (importInfo != null)
                {
                    CloudProxy?.Unprotect(dataProtector);
                }
            }
            else
            if (ExportReferenceHandling.ContainsKey(TC.SandboxCloudCfg.MemberSchema.CloudProxy))
            {
                var exportInfo = ExportReferenceHandling[TC.SandboxCloudCfg.MemberSchema.CloudProxy];
                if (exportInfo != null)
                {
                    CloudProxy?.Unprotect(dataProtector);
                }
            }
        }


        #region Control members from Gemini 2 Poco

        /// <summary>
        /// The Gemini2Poco flags steer FillAutomatically. They default to false, meaning copy the
        /// field. The JsonIgnore attribute keeps them out of serialized output. They are protected,
        /// so derived classes can switch single fields off.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool OptionalDNSServers_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool CustomerID_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool TopLevelDomain_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool ServerList_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool SandboxTarget_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool UseSandbox_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool UseHash_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool SandboxThreshold_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool SandboxTimeout_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool SandboxUrl_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool CloudProxySetting_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool OperationMode_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets all twelve Gemini2Poco flags. After this call, FillAutomatically copies no scalar
        /// field of this class but still fills links as the dictionaries dictate. No shown code
        /// clears the flags again.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            OptionalDNSServers_Gemini2Poco_Ignore = true;
            CustomerID_Gemini2Poco_Ignore = true;
            TopLevelDomain_Gemini2Poco_Ignore = true;
            ServerList_Gemini2Poco_Ignore = true;
            SandboxTarget_Gemini2Poco_Ignore = true;
            UseSandbox_Gemini2Poco_Ignore = true;
            UseHash_Gemini2Poco_Ignore = true;
            SandboxThreshold_Gemini2Poco_Ignore = true;
            SandboxTimeout_Gemini2Poco_Ignore = true;
            SandboxUrl_Gemini2Poco_Ignore = true;
            CloudProxySetting_Gemini2Poco_Ignore = true;
            OperationMode_Gemini2Poco_Ignore = true;
        }

        #endregion // Control members from Gemini 2 Poco

        #region Control members from Poco 2 Gemini

        /// <summary>
        /// The Poco2Gemini flags steer ExportToGeminiObject in the same way: true skips the field,
        /// and the default of false writes it. They are also kept out of JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool OptionalDNSServers_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool CustomerID_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool TopLevelDomain_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool ServerList_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool SandboxTarget_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool UseSandbox_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool UseHash_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool SandboxThreshold_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool SandboxTimeout_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool SandboxUrl_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool CloudProxySetting_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore()]
        protected bool OperationMode_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets all twelve Poco2Gemini flags. After this call, ExportToGeminiObject writes none of
        /// this class's scalar fields, though the base export still runs.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            OptionalDNSServers_Poco2Gemini_Ignore = true;
            CustomerID_Poco2Gemini_Ignore = true;
            TopLevelDomain_Poco2Gemini_Ignore = true;
            ServerList_Poco2Gemini_Ignore = true;
            SandboxTarget_Poco2Gemini_Ignore = true;
            UseSandbox_Poco2Gemini_Ignore = true;
            UseHash_Poco2Gemini_Ignore = true;
            SandboxThreshold_Poco2Gemini_Ignore = true;
            SandboxTimeout_Poco2Gemini_Ignore = true;
            SandboxUrl_Poco2Gemini_Ignore = true;
            CloudProxySetting_Poco2Gemini_Ignore = true;
            OperationMode_Poco2Gemini_Ignore = true;
        }

        #endregion // Control members from Poco 2 Gemini

       #region Export to Gemini object, e.g. for save

        /// <summary>
        /// Writes scalar fields back to the entity. The direct cast throws if the entity is not a
        /// TC.SandboxCloudCfg. A field is written only when its flag is false and its value is
        /// non-null. So a field missing from incoming JSON leaves the entity's value unchanged, and
        /// this path cannot clear an entity value.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)   
        {
            var x = (TC.SandboxCloudCfg)entity;
            base.ExportToGeminiObject(x);
            // As in FillAutomatically, these five fields are written only for an EPAVSophosCfg.
            // For other subtypes their values here are silently ignored.
            var entSophosCfg = x as TC.EPAVSophosCfg;
            if (entSophosCfg != null)
            {
                if (!OptionalDNSServers_Poco2Gemini_Ignore && OptionalDNSServers != null)
                {                        
                    entSophosCfg.OptionalDNSServers = OptionalDNSServers;
                }
                if (!CustomerID_Poco2Gemini_Ignore && CustomerID != null)
                {                        
                    entSophosCfg.CustomerID = CustomerID;
                }
                if (!TopLevelDomain_Poco2Gemini_Ignore && TopLevelDomain != null)
                {                        
                    entSophosCfg.TopLevelDomain = TopLevelDomain;
                }
                if (!ServerList_Poco2Gemini_Ignore && ServerList != null)
                {                        
                    entSophosCfg.ServerList = ServerList;
                }
                if (!SandboxTarget_Poco2Gemini_Ignore && SandboxTarget != null)
                {                        
                    // The null check just above makes the unwrapping cast to long safe. The same
                    // pattern guards every nullable bool and long below.
                    entSophosCfg.SandboxTarget = (long)SandboxTarget;
                }
            }
            // These fields are written on x itself, so every SandboxCloudCfg receives them.
            if (!UseSandbox_Poco2Gemini_Ignore && UseSandbox != null)
            {                        
                x.UseSandbox = (bool)UseSandbox;
            }
            if (!UseHash_Poco2Gemini_Ignore && UseHash != null)
            {                        
                x.UseHash = (bool)UseHash;
            }
            if (!SandboxThreshold_Poco2Gemini_Ignore && SandboxThreshold != null)
            {                        
                x.SandboxThreshold = (long)SandboxThreshold;
            }
            if (!SandboxTimeout_Poco2Gemini_Ignore && SandboxTimeout != null)
            {                        
                x.SandboxTimeout = (long)SandboxTimeout;
            }
            if (!SandboxUrl_Poco2Gemini_Ignore && SandboxUrl != null)
            {                        
                x.SandboxUrl = SandboxUrl;
            }
            if (!CloudProxySetting_Poco2Gemini_Ignore && CloudProxySetting != null)
            {                        
                x.CloudProxySetting = (long)CloudProxySetting;
            }
            if (!OperationMode_Poco2Gemini_Ignore && OperationMode != null)
            {                        
                x.OperationMode = (long)OperationMode;
            }
        } // ExportToGeminiObject

       #endregion // Export to Gemini object, e.g. for save

        #region Export referenced objects to Gemini object

        /// <summary>
        /// Writes the linked members through the context after the base class has written its own.
        /// An export entry that is non-null writes the embedded object, passing IsCreating and the
        /// entry. A null entry writes the _Ref reference instead, and a missing key leaves the link
        /// alone. Each generic call pairs this side's type with the entity type, for example
        /// ExternalProgram with TC.EPAVSophos3.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx,
                                                     MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var x = (TC.SandboxCloudCfg)entity;
            base.ExportReferencedObjects(ctx, x);
            var entSophosCfg = x as TC.EPAVSophosCfg;
            if (entSophosCfg != null)
            {
                if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos3Engine))
                {
                    var exportInfo = ExportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos3Engine];
                    if (exportInfo != null)
                    {
                        // If the embedded form is chosen but the field is null, nothing is written
                        // or logged. In that case Sophos3Engine_Ref is not consulted as a
                        // fallback.
                        if (Sophos3Engine != null)
                        {
                            // The change-log entry is recorded before SetSingleObject modifies the
                            // entity. The entry's LogAsReference setting is passed on to the log
                            // call.
                            Services.SetChangeLogObject<SandboxCloudCfg, ExternalProgram>(this, TC.EPAVSophosCfg.MemberSchema.Sophos3Engine, Sophos3Engine, exportInfo.LogAsReference);
                            // IsCreating is evaluated on the entity that owns the link. For these
                            // three members that is entSophosCfg, the same object as x.
                            Services.SetSingleObject<ExternalProgram, TC.EPAVSophos3>(ctx, Sophos3Engine, entSophosCfg, TC.EPAVSophosCfg.MemberSchema.Sophos3Engine,
                                            IsCreating(entSophosCfg), exportInfo);
                        }
                    }
                    else
                    {
                        // The reference form is used only when the export entry is present but
                        // null.
                        if (Sophos3Engine_Ref != null)
                        {
                            Services.SetChangeLogReference<SandboxCloudCfg, ExternalProgram.ReferenceObject>(this, TC.EPAVSophosCfg.MemberSchema.Sophos3Engine, Sophos3Engine_Ref);
                            Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPAVSophos3>(ctx, Sophos3Engine_Ref, entSophosCfg, TC.EPAVSophosCfg.MemberSchema.Sophos3Engine);
                        }
                    }
                }
                if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.Sophos4Engine))
                {
                    var exportInfo = ExportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.Sophos4Engine];
                    if (exportInfo != null)
                    {
                        if (Sophos4Engine != null)
                        {
                            Services.SetChangeLogObject<SandboxCloudCfg, ExternalProgram>(this, TC.EPAVSophosCfg.MemberSchema.Sophos4Engine, Sophos4Engine, exportInfo.LogAsReference);
                            // Sophos4Engine pairs ExternalProgram with TC.EPAVSophos4, whereas
                            // Sophos3Engine paired it with TC.EPAVSophos3.
                            Services.SetSingleObject<ExternalProgram, TC.EPAVSophos4>(ctx, Sophos4Engine, entSophosCfg, TC.EPAVSophosCfg.MemberSchema.Sophos4Engine,
                                            IsCreating(entSophosCfg), exportInfo);
                        }
                    }
                    else
                    {
                        if (Sophos4Engine_Ref != null)
                        {
                            Services.SetChangeLogReference<SandboxCloudCfg, ExternalProgram.ReferenceObject>(this, TC.EPAVSophosCfg.MemberSchema.Sophos4Engine, Sophos4Engine_Ref);
                            Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPAVSophos4>(ctx, Sophos4Engine_Ref, entSophosCfg, TC.EPAVSophosCfg.MemberSchema.Sophos4Engine);
                        }
                    }
                }
                if (ExportReferenceHandling.ContainsKey(TC.EPAVSophosCfg.MemberSchema.SophosCallParam))
                {
                    var exportInfo = ExportReferenceHandling[TC.EPAVSophosCfg.MemberSchema.SophosCallParam];
                    if (exportInfo != null)
                    {
                        if (SophosCallParam != null)
                        {
                            Services.SetChangeLogObject<SandboxCloudCfg, EPAVCallParams>(this, TC.EPAVSophosCfg.MemberSchema.SophosCallParam, SophosCallParam, exportInfo.LogAsReference);
                            // The call-parameter link pairs EPAVCallParams with
                            // TC.EPAVSophosCallParams, and otherwise follows the engine pattern.
                            Services.SetSingleObject<EPAVCallParams, TC.EPAVSophosCallParams>(ctx, SophosCallParam, entSophosCfg, TC.EPAVSophosCfg.MemberSchema.SophosCallParam,
                                            IsCreating(entSophosCfg), exportInfo);
                        }
                    }
                    else
                    {
                        if (SophosCallParam_Ref != null)
                        {
                            Services.SetChangeLogReference<SandboxCloudCfg, EPAVCallParams.ReferenceObject>(this, TC.EPAVSophosCfg.MemberSchema.SophosCallParam, SophosCallParam_Ref);
                            Services.SetSingleReference<EPAVCallParams.ReferenceObject, TC.EPAVSophosCallParams>(ctx, SophosCallParam_Ref, entSophosCfg, TC.EPAVSophosCfg.MemberSchema.SophosCallParam);
                        }
                    }
                }
            }
            // CloudProxy is handled outside the subtype check, so it is written for any
            // SandboxCloudCfg. It targets x directly with TC.ProxyServer as the entity type.
            if (ExportReferenceHandling.ContainsKey(TC.SandboxCloudCfg.MemberSchema.CloudProxy))
            {
                var exportInfo = ExportReferenceHandling[TC.SandboxCloudCfg.MemberSchema.CloudProxy];
                if (exportInfo != null)
                {
                    if (CloudProxy != null)
                    {
                        Services.SetChangeLogObject<SandboxCloudCfg, ProxyServer>(this, TC.SandboxCloudCfg.MemberSchema.CloudProxy, CloudProxy, exportInfo.LogAsReference);
                        Services.SetSingleObject<ProxyServer, TC.ProxyServer>(ctx, CloudProxy, x, TC.SandboxCloudCfg.MemberSchema.CloudProxy,
                                        IsCreating(x), exportInfo);
                    }
                }
                else
                {
                    // As with the other links, a null CloudProxy_Ref under a null entry writes and
                    // logs nothing.
                    if (CloudProxy_Ref != null)
                    {
                        Services.SetChangeLogReference<SandboxCloudCfg, ProxyServer.ReferenceObject>(this, TC.SandboxCloudCfg.MemberSchema.CloudProxy, CloudProxy_Ref);
                        Services.SetSingleReference<ProxyServer.ReferenceObject, TC.ProxyServer>(ctx, CloudProxy_Ref, x, TC.SandboxCloudCfg.MemberSchema.CloudProxy);
                    }
                }
            } // ExportReferenceHandling
        } // ExportReferencedObjects

        #endregion // Export referenced objects to Gemini object

        #region ReferenceObject

        /// <summary>
        /// The new modifier hides the base ReferenceObject, so SandboxCloudCfg.ReferenceObject
        /// names this class. It adds no fields, so a reference carries only what the base fill
        /// copies.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                // The cast throws InvalidCastException for an entity that is not a
                // TC.SandboxCloudCfg, before the base fill runs.
                var x = (TC.SandboxCloudCfg)e;
                base.FillAutomatically(x);
            }

        } // ReferenceObject

        #endregion // ReferenceObject
    }

#pragma warning restore CS1591
}
