/*
 * Maps a license-status record between a Gemini database entity and a JSON-serializable POCO, in
 * the same pattern as the other status POCOs. FillAutomatically reads the entity's strings, date,
 * module lists and license type into nullable fields, each behind its own Gemini2Poco flag.
 * ExportToGeminiObject writes the non-null ones back, each behind its own Poco2Gemini flag. The
 * date and the two module lists go through PocoEntity converters in both directions. The Server
 * link becomes an embedded StatusServer or a StatusServer.ReferenceObject, depending on whether
 * its entry in the import or export map is non-null. That embedded object is the only part passed
 * to the data protector.
 */
namespace TC.Poco
{
    using System;
    using System.Collections.Generic;
    using TC;
    using Gemini = MelvoRa.Gemini;
    using SellenorPoco = MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;
    
    /// <summary>
    /// POCO for a license status; the base class supplies the reference-handling maps, Services and
    /// IsCreating.
    /// </summary>
    public class StatusLicense : SellenorDBEntityTC
    {
        /// <summary>
        /// Nulls are omitted from the JSON, so a partly filled license serializes only its set
        /// values.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? DisplayName;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? CustomerName;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? Versions;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? Servers;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? Mode;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? Status;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public DateTime? EndDate;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? AdditionalInfo;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? BrandingKey;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? BrandingSignature;

        /// <summary>
        /// The module lists are List&lt;string&gt; here and are converted from and to the entity's
        /// form by ConvertSellenorWStringArray.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<string>? LicensedModules;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public List<string>? UnlicensedModules;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? SourceMD5Digest;

        /// <summary>
        /// LicType is copied as a plain number with no conversion in either direction.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? LicType;

        /// <summary>
        /// FillAutomatically sets Server only when the import info is non-null, and Server_Ref only
        /// when it is null; the other one keeps its prior value.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public StatusServer Server;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public StatusServer.ReferenceObject Server_Ref;

        /// <summary>
        /// Copies base fields, then every scalar field whose Gemini2Poco flag is clear, then the
        /// Server link.
        /// </summary>
        protected override void FillAutomatically(Gemini.SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException if the entity is not a StatusLicense.
            TC.StatusLicense entity=(TC.StatusLicense)e;
            base.FillAutomatically(entity, noid);
            if (!DisplayName_Gemini2Poco_Ignore)
                DisplayName = entity.DisplayName;
            if (!CustomerName_Gemini2Poco_Ignore)
                CustomerName = entity.CustomerName;
            if (!Versions_Gemini2Poco_Ignore)
                Versions = entity.Versions;
            if (!Servers_Gemini2Poco_Ignore)
                Servers = entity.Servers;
            if (!Mode_Gemini2Poco_Ignore)
                Mode = entity.Mode;
            if (!Status_Gemini2Poco_Ignore)
                Status = entity.Status;
            // EndDate is the only date field and the only one converted with
            // ConvertSellenorDateTime.
            if (!EndDate_Gemini2Poco_Ignore)
                EndDate = SellenorPoco.PocoEntity.ConvertSellenorDateTime(entity.EndDate);
            if (!AdditionalInfo_Gemini2Poco_Ignore)
                AdditionalInfo = entity.AdditionalInfo;
            if (!BrandingKey_Gemini2Poco_Ignore)
                BrandingKey = entity.BrandingKey;
            if (!BrandingSignature_Gemini2Poco_Ignore)
                BrandingSignature = entity.BrandingSignature;
            // Both module lists are converted with ConvertSellenorWStringArray, in this direction and
            // on export.
            if (!LicensedModules_Gemini2Poco_Ignore)
                LicensedModules = SellenorPoco.PocoEntity.ConvertSellenorWStringArray(entity.LicensedModules);
            if (!UnlicensedModules_Gemini2Poco_Ignore)
                UnlicensedModules = SellenorPoco.PocoEntity.ConvertSellenorWStringArray(entity.UnlicensedModules);
            // SourceMD5Digest is copied as the entity holds it; nothing here computes or checks
            // it.
            if (!SourceMD5Digest_Gemini2Poco_Ignore)
                SourceMD5Digest = entity.SourceMD5Digest;
            if (!LicType_Gemini2Poco_Ignore)
                LicType = entity.LicType;
            // No Server key in the import map means the Server link is skipped, even if
            // entity.Server is set.
            if (ImportReferenceHandling.ContainsKey(TC.StatusLicense.MemberSchema.Server))
            {
                TC.StatusServer? target=entity.Server;
                if (target is not null)
                {
                    // For example, a non-null ImportInfo with a non-null entity.Server creates a
                    // new StatusServer and fills it through FillEmbedded, passing noid and the
                    // info on.
                    SellenorPoco.ImportInfo? info = ImportReferenceHandling[TC.StatusLicense.MemberSchema.Server];
                    if (info is null)
                    {
                        Server_Ref = new();
                        Server_Ref.Fill(target);
                    }
                    else
                    {
                        Server = new();
                        Server.FillEmbedded(target, noid, info);
                    }
                }
            }
        }

        /// <summary>
        /// Protects only the embedded Server, and only when the matching handling info is non-null;
        /// the scalar fields are not touched.
        /// </summary>
        protected override void ProtectAutomatically(SellenorPoco.IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.StatusLicense.MemberSchema.Server))
            {
                if (ImportReferenceHandling[TC.StatusLicense.MemberSchema.Server] != null)
                    Server?.Protect(dataProtector);
            }
            else
            {
                // Reached only when the import map lacks a Server key. A present import key with a
                // null value skips this export check.
                if (ExportReferenceHandling.ContainsKey(TC.StatusLicense.MemberSchema.Server))
                {
                    if (ExportReferenceHandling[TC.StatusLicense.MemberSchema.Server] != null)
                        Server?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Same decision path as ProtectAutomatically, so protect and unprotect act on the same
        /// Server object.
        /// </summary>
        protected override void UnprotectAutomatically(SellenorPoco.IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.StatusLicense.MemberSchema.Server))
            {
                if (ImportReferenceHandling[TC.StatusLicense.MemberSchema.Server] != null)
                    Server?.Unprotect(dataProtector);
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.StatusLicense.MemberSchema.Server))
                {
                    if (ExportReferenceHandling[TC.StatusLicense.MemberSchema.Server] != null)
                        Server?.Unprotect(dataProtector);
                }
            }
        }

        #region ConversionFlags GEMINI => POCO
        /// <summary>
        /// All import flags default to false and are excluded from JSON, so every listed field is
        /// copied by default.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool CustomerName_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Versions_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Servers_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Mode_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Status_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool EndDate_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool AdditionalInfo_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool BrandingKey_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool BrandingSignature_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool LicensedModules_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool UnlicensedModules_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool SourceMD5Digest_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool LicType_Gemini2Poco_Ignore { get; set; } = false;

        /// <summary>
        /// Sets all fourteen import flags. A derived class can clear single ones afterwards to
        /// import a subset. The Server link is not covered.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DisplayName_Gemini2Poco_Ignore = true;
            CustomerName_Gemini2Poco_Ignore = true;
            Versions_Gemini2Poco_Ignore = true;
            Servers_Gemini2Poco_Ignore = true;
            Mode_Gemini2Poco_Ignore = true;
            Status_Gemini2Poco_Ignore = true;
            EndDate_Gemini2Poco_Ignore = true;
            AdditionalInfo_Gemini2Poco_Ignore = true;
            BrandingKey_Gemini2Poco_Ignore = true;
            BrandingSignature_Gemini2Poco_Ignore = true;
            LicensedModules_Gemini2Poco_Ignore = true;
            UnlicensedModules_Gemini2Poco_Ignore = true;
            SourceMD5Digest_Gemini2Poco_Ignore = true;
            LicType_Gemini2Poco_Ignore = true;
        }
        #endregion

        #region ConversionFlags POCO => GEMINI
        /// <summary>
        /// Export flags, one per scalar field, checked by ExportToGeminiObject.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool CustomerName_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Versions_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Servers_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Mode_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Status_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool EndDate_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool AdditionalInfo_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool BrandingKey_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool BrandingSignature_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool LicensedModules_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool UnlicensedModules_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool SourceMD5Digest_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool LicType_Poco2Gemini_Ignore { get; set; } = false;

        /// <summary>
        /// Disables every scalar export; Server export is still decided by ExportReferenceHandling.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DisplayName_Poco2Gemini_Ignore = true;
            CustomerName_Poco2Gemini_Ignore = true;
            Versions_Poco2Gemini_Ignore = true;
            Servers_Poco2Gemini_Ignore = true;
            Mode_Poco2Gemini_Ignore = true;
            Status_Poco2Gemini_Ignore = true;
            EndDate_Poco2Gemini_Ignore = true;
            AdditionalInfo_Poco2Gemini_Ignore = true;
            BrandingKey_Poco2Gemini_Ignore = true;
            BrandingSignature_Poco2Gemini_Ignore = true;
            LicensedModules_Poco2Gemini_Ignore = true;
            UnlicensedModules_Poco2Gemini_Ignore = true;
            SourceMD5Digest_Poco2Gemini_Ignore = true;
            LicType_Poco2Gemini_Ignore = true;
        }
        #endregion

        /// <summary>
        /// Writes onto the entity after the base fields. Each field is written only if its flag is
        /// clear and its POCO value is non-null.
        /// </summary>
        public override void ExportToGeminiObject(Gemini.SellenorDBEntity entity)
        {
            TC.StatusLicense obj=(TC.StatusLicense)entity;
            base.ExportToGeminiObject(obj);
            if (!DisplayName_Poco2Gemini_Ignore)
            {
                // A null value leaves the entity's value in place. An empty string is non-null, so
                // it is written.
                if (DisplayName is not null)
                    obj.DisplayName = DisplayName;
            }
            if (!CustomerName_Poco2Gemini_Ignore)
            {
                if (CustomerName is not null)
                    obj.CustomerName = CustomerName;
            }
            if (!Versions_Poco2Gemini_Ignore)
            {
                if (Versions is not null)
                    obj.Versions = Versions;
            }
            if (!Servers_Poco2Gemini_Ignore)
            {
                if (Servers is not null)
                    obj.Servers = Servers;
            }
            if (!Mode_Poco2Gemini_Ignore)
            {
                if (Mode is not null)
                    obj.Mode = Mode;
            }
            if (!Status_Poco2Gemini_Ignore)
            {
                if (Status is not null)
                    obj.Status = Status;
            }
            if (!EndDate_Poco2Gemini_Ignore)
            {
                if (EndDate is not null)
                    obj.EndDate = SellenorPoco.PocoEntity.ConvertSellenorDateTime(EndDate.Value);
            }
            if (!AdditionalInfo_Poco2Gemini_Ignore)
            {
                if (AdditionalInfo is not null)
                    obj.AdditionalInfo = AdditionalInfo;
            }
            if (!BrandingKey_Poco2Gemini_Ignore)
            {
                if (BrandingKey is not null)
                    obj.BrandingKey = BrandingKey;
            }
            if (!BrandingSignature_Poco2Gemini_Ignore)
            {
                if (BrandingSignature is not null)
                    obj.BrandingSignature = BrandingSignature;
            }
            // A non-null but empty list is still converted and written, unlike a null list.
            if (!LicensedModules_Poco2Gemini_Ignore)
            {
                if (LicensedModules is not null)
                    obj.LicensedModules = SellenorPoco.PocoEntity.ConvertSellenorWStringArray(LicensedModules);
            }
            if (!UnlicensedModules_Poco2Gemini_Ignore)
            {
                if (UnlicensedModules is not null)
                    obj.UnlicensedModules = SellenorPoco.PocoEntity.ConvertSellenorWStringArray(UnlicensedModules);
            }
            if (!SourceMD5Digest_Poco2Gemini_Ignore)
            {
                if (SourceMD5Digest is not null)
                    obj.SourceMD5Digest = SourceMD5Digest;
            }
            // LicType.Value is written as-is, mirroring the direct copy on import.
            if (!LicType_Poco2Gemini_Ignore)
            {
                if (LicType is not null)
                    obj.LicType = LicType.Value;
            }
        }

        /// <summary>
        /// Applies the Server link to the entity, and only when ExportReferenceHandling contains
        /// the Server key.
        /// </summary>
        public override void ExportReferencedObjects(Gemini.SellenorDBContext ctx, Gemini.SellenorDBEntity entity)
        {
            TC.StatusLicense obj=(TC.StatusLicense)entity;
            base.ExportReferencedObjects(ctx, obj);
            if (ExportReferenceHandling.ContainsKey(TC.StatusLicense.MemberSchema.Server))
            {
                SellenorPoco.ExportInfo? exportInfo=ExportReferenceHandling[TC.StatusLicense.MemberSchema.Server];
                // A non-null ExportInfo writes the embedded Server object, logging it first with
                // exportInfo.LogAsReference. A null ExportInfo writes Server_Ref as a reference
                // instead.
                if (exportInfo is not null)
                {
                    if (Server is not null)
                    {
                        Services.SetChangeLogObject(this, TC.StatusLicense.MemberSchema.Server, Server, exportInfo.LogAsReference);
                        Services.SetSingleObject<StatusServer, TC.StatusServer>(ctx, Server, obj, TC.StatusLicense.MemberSchema.Server, IsCreating(obj), exportInfo);
                    }
                }
                else
                {
                    // When the selected field is null, nothing is logged or set for Server.
                    if (Server_Ref is not null)
                    {
                        Services.SetChangeLogReference(this, TC.StatusLicense.MemberSchema.Server, Server_Ref);
                        Services.SetSingleReference<StatusServer.ReferenceObject, TC.StatusServer>(ctx, Server_Ref, obj, TC.StatusLicense.MemberSchema.Server);
                    }
                }
            }
        }

        /// <summary>
        /// Reference form of a license status. Besides the base reference data, it carries the
        /// entity's DisplayName.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(Gemini.SellenorDBEntity e)
            {
                TC.StatusLicense entity=(TC.StatusLicense)e;
                base.FillAutomatically(entity);
                // DisplayName is the only license field copied into the reference form.
                DisplayName = entity.DisplayName;
            }
        }
    }
}
