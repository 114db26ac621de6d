/*
 * Maps an engine status record between a backend entity (SellenorObj.StatusEngine) and a
 * JSON-serializable object whose fields are public and nullable. FillAutomatically reads values in
 * from the backend object and skips each field whose Gemini2Poco flag is set. For three linked
 * members it consults ImportReferenceHandling to store either a lightweight ReferenceObject, a
 * fully filled embedded object, or nothing. ExportToGeminiObject writes the scalar fields back,
 * skipping null fields and fields whose Poco2Gemini flag is set, while ExportReferencedObjects
 * writes the links through Services according to ExportReferenceHandling. ProtectAutomatically and
 * UnprotectAutomatically hand an IDataProtector down to the embedded linked objects.
 */
using TC;
using Newtonsoft.Json;
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using SellenorObj=TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    /// <summary>
    /// The overrides below call the SellenorDBEntityTC version first, so inherited members are
    /// mapped before the members declared here. ImportReferenceHandling, ExportReferenceHandling,
    /// Services, IsCreating and the Convert helpers are used here but not declared in this class.
    /// </summary>
    public class StatusEngine: SellenorDBEntityTC
    {
        #region framework code
        #region fill functions for automatic code

        /// <summary>
        /// noid is passed unchanged to the base fill and to each embedded FillEmbedded call, so it
        /// applies to the whole embedded tree.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // An explicit cast, so an entity of any other type throws InvalidCastException before
            // any field is touched.
            SellenorObj.StatusEngine obj = (SellenorObj.StatusEngine)e;
            base.FillAutomatically(obj, noid);
            // The ignore flags default to false, so every field is copied unless a derived class
            // sets its flag or calls DeactivateAllGemini2Poco.
            if (!DisplayName_Gemini2Poco_Ignore)
            {
                // Copied as it is, null included, so import can overwrite a field with null.
                // Export, by contrast, skips null fields.
                DisplayName = obj.DisplayName;
            }
            if (!LastUpdateTime_Gemini2Poco_Ignore)
            {
                // The helper's result is stored in a DateTime? field, so a missing backend time
                // can arrive here as null.
                LastUpdateTime = ConvertSellenorDateTime(obj.LastUpdateTime);
            }
            if (!LastCheckedTime_Gemini2Poco_Ignore)
            {
                LastCheckedTime = ConvertSellenorDateTime(obj.LastCheckedTime);
            }
            if (!EngineVersion_Gemini2Poco_Ignore)
            {
                EngineVersion = obj.EngineVersion;
            }
            if (!PatternVersion_Gemini2Poco_Ignore)
            {
                PatternVersion = obj.PatternVersion;
            }
            if (!EngineInfo_Gemini2Poco_Ignore)
            {
                EngineInfo = obj.EngineInfo;
            }
            if (!EngineId_Gemini2Poco_Ignore)
            {
                EngineId = obj.EngineId;
            }
            if (!DaysLeftBeforeOld_Gemini2Poco_Ignore)
            {
                // Stored as long?, and the value is not range-checked, so zero or negative counts
                // pass through unchanged.
                DaysLeftBeforeOld = obj.DaysLeftBeforeOld;
            }
            if (!PatternInfoUrl_Gemini2Poco_Ignore)
            {
                PatternInfoUrl = obj.PatternInfoUrl;
            }
            if (!EngineTypeName_Gemini2Poco_Ignore)
            {
                EngineTypeName = obj.EngineTypeName;
            }
            // Durations are kept as strings on this side. ConvertSellenorDuration converts between the
            // backend duration type and that string in both directions.
            if (!LastCheckedTimeSpan_Gemini2Poco_Ignore)
            {
                LastCheckedTimeSpan = ConvertSellenorDuration(obj.LastCheckedTimeSpan);
            }
            if (!LastUpdatedTimeSpan_Gemini2Poco_Ignore)
            {
                LastUpdatedTimeSpan = ConvertSellenorDuration(obj.LastUpdatedTimeSpan);
            }
            if (!UpdateEnabled_Gemini2Poco_Ignore)
            {
                UpdateEnabled = obj.UpdateEnabled;
            }
            if (!UpdaterAvailable_Gemini2Poco_Ignore)
            {
                UpdaterAvailable = obj.UpdaterAvailable;
            }
            if (!MayUpdateRarely_Gemini2Poco_Ignore)
            {
                MayUpdateRarely = obj.MayUpdateRarely;
            }
            if (!EngineInfoValid_Gemini2Poco_Ignore)
            {
                EngineInfoValid = obj.EngineInfoValid;
            }

            // The presence of the key decides whether the link is read at all. If the key is
            // missing, EWSScanResult and EWSScanResult_Ref keep whatever values they held before.
            if(ImportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.EWSScanResult))
            {
                SellenorObj.EWSScanResult refObj = obj.EWSScanResult;
                // A null backend link also leaves both fields untouched. Neither field is cleared
                // to mirror the empty link.
                if(refObj!=null)
                {
                    var info = ImportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.EWSScanResult];
                    // A null info value means reference only. A non-null info value means a full
                    // embedded copy, and that info then steers the nested object's own handling.
                    if (info == null)
                    {
                        // Only the _Ref field is assigned here. If EWSScanResult was already set,
                        // it is not cleared, so both fields can be non-null at once.
                        EWSScanResult_Ref = new EWSScanResult.ReferenceObject();
                        EWSScanResult_Ref.Fill(refObj);
                    }
                    else
                    {
                        EWSScanResult = new EWSScanResult();
                        // info is forwarded so that the embedded object applies the same handling
                        // rules to its own links.
                        EWSScanResult.FillEmbedded(refObj, noid, info);
                    }
                }
            }
            // Same pattern as EWSScanResult. The key gates reading the link, and a null info value
            // selects Server_Ref over an embedded StatusServer.
            if(ImportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.Server))
            {
                SellenorObj.StatusServer refObj = obj.Server;
                if(refObj!=null)
                {
                    var info = ImportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.Server];
                    if (info == null)
                    {
                        Server_Ref = new StatusServer.ReferenceObject();
                        Server_Ref.Fill(refObj);
                    }
                    else
                    {
                        Server = new StatusServer();
                        Server.FillEmbedded(refObj, noid, info);
                    }
                }
            }
            // Same pattern again for StatusTest: a missing key leaves the fields alone, null info
            // fills StatusTest_Ref, and non-null info fills an embedded StatusTest.
            if(ImportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.StatusTest))
            {
                SellenorObj.StatusTest refObj = obj.StatusTest;
                if(refObj!=null)
                {
                    var info = ImportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.StatusTest];
                    if (info == null)
                    {
                        StatusTest_Ref = new StatusTest.ReferenceObject();
                        StatusTest_Ref.Fill(refObj);
                    }
                    else
                    {
                        StatusTest = new StatusTest();
                        StatusTest.FillEmbedded(refObj, noid, info);
                    }
                }
            }
        }
        #endregion
        #region protect functions for automatic code
        /// <summary>
        /// For each link, the import map takes precedence. If the key is present there, the export
        /// map is not checked, even when the import info is null. Example: import has Server mapped
        /// to null and export has Server mapped to an info, so Server is not protected.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.EWSScanResult))
            {
                var importInfo = ImportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.EWSScanResult];
                // Protection is applied only when an info object exists, which is the embedded
                // case. A _Ref field is never passed to the protector.
                if (importInfo != null)
                {
                    // The null-conditional call skips a link that was not filled, so a missing
                    // embedded object raises no error.
                    EWSScanResult?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.EWSScanResult))
            {
                var exportInfo = ExportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.EWSScanResult];
                if (exportInfo != null)
                {
                    EWSScanResult?.Protect(dataProtector);
                }
            }
            // Same precedence rule for Server: the import key wins, and the export map is
            // consulted only when the import map lacks the key.
            if (ImportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.Server))
            {
                var importInfo = ImportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.Server];
                if (importInfo != null)
                {
                    Server?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.Server))
            {
                var exportInfo = ExportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.Server];
                if (exportInfo != null)
                {
                    Server?.Protect(dataProtector);
                }
            }
            // Same precedence rule for StatusTest.
            if (ImportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.StatusTest))
            {
                var importInfo = ImportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.StatusTest];
                if (importInfo != null)
                {
                    StatusTest?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.StatusTest))
            {
                var exportInfo = ExportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.StatusTest];
                if (exportInfo != null)
                {
                    StatusTest?.Protect(dataProtector);
                }
            }
        }
        /// <summary>
        /// Mirrors ProtectAutomatically with the same branch conditions. A Protect/Unprotect pair
        /// therefore touches the same objects, as long as both handling maps stay unchanged between
        /// the two calls.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.EWSScanResult))
            {
                var importInfo = ImportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.EWSScanResult];
                if (importInfo != null)
                {
                    EWSScanResult?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.EWSScanResult))
            {
                var exportInfo = ExportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.EWSScanResult];
                if (exportInfo != null)
                {
                    EWSScanResult?.Unprotect(dataProtector);
                }
            }
            // Same import-before-export choice as in ProtectAutomatically, applied to Server.
            if (ImportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.Server))
            {
                var importInfo = ImportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.Server];
                if (importInfo != null)
                {
                    Server?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.Server))
            {
                var exportInfo = ExportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.Server];
                if (exportInfo != null)
                {
                    Server?.Unprotect(dataProtector);
                }
            }
            // Same import-before-export choice, applied to StatusTest.
            if (ImportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.StatusTest))
            {
                var importInfo = ImportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.StatusTest];
                if (importInfo != null)
                {
                    StatusTest?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.StatusTest))
            {
                var exportInfo = ExportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.StatusTest];
                if (exportInfo != null)
                {
                    StatusTest?.Unprotect(dataProtector);
                }
            }
        }
        /// <summary>
        /// With NullValueHandling.Ignore, a null field is left out of the JSON output. That is why
        /// every scalar is nullable: null stands for "no value" rather than a default.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastUpdateTime;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastCheckedTime;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string EngineVersion;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PatternVersion;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string EngineInfo;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string EngineId;
        /// <summary>
        /// A nullable count. When it is null, export leaves the backend value unchanged.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DaysLeftBeforeOld;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PatternInfoUrl;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string EngineTypeName;
        /// <summary>
        /// The duration is held as a string. Its format is whatever ConvertSellenorDuration
        /// produces and accepts.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LastCheckedTimeSpan;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdatedTimeSpan;
        /// <summary>
        /// Nullable so that "not set" can be told apart from false. Export writes false, but skips
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UpdateEnabled;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UpdaterAvailable;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? MayUpdateRarely;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? EngineInfoValid;
        /// <summary>
        /// Each link has two fields: the embedded object and its _Ref form. The handling info, null
        /// or non-null, selects which of the two is filled and exported.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResult EWSScanResult;
        /// <summary>
        /// The reference form of EWSScanResult. It is filled and exported only when the handling
        /// info for that link is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResult.ReferenceObject EWSScanResult_Ref;
        /// <summary>
        /// The embedded Server copy. It is used when the handling info for Server is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StatusServer Server;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StatusServer.ReferenceObject Server_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StatusTest StatusTest;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StatusTest.ReferenceObject StatusTest_Ref;
        #region gemini2poco deactivation variables (for hiding a property on poco side)
        /// <summary>
        /// The flags are marked JsonIgnore, so they never travel with the JSON. They are protected,
        /// so only this class or a derived class can set them.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastUpdateTime_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastCheckedTime_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineVersion_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool PatternVersion_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineInfo_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineId_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DaysLeftBeforeOld_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool PatternInfoUrl_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineTypeName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastCheckedTimeSpan_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastUpdatedTimeSpan_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool UpdateEnabled_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool UpdaterAvailable_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool MayUpdateRarely_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineInfoValid_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Sets all 16 scalar Gemini2Poco flags. The three links are not affected, because
        /// ImportReferenceHandling governs them instead. A derived class can call this and then
        /// clear the few flags it wants imported.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DisplayName_Gemini2Poco_Ignore = true;
            LastUpdateTime_Gemini2Poco_Ignore = true;
            LastCheckedTime_Gemini2Poco_Ignore = true;
            EngineVersion_Gemini2Poco_Ignore = true;
            PatternVersion_Gemini2Poco_Ignore = true;
            EngineInfo_Gemini2Poco_Ignore = true;
            EngineId_Gemini2Poco_Ignore = true;
            DaysLeftBeforeOld_Gemini2Poco_Ignore = true;
            PatternInfoUrl_Gemini2Poco_Ignore = true;
            EngineTypeName_Gemini2Poco_Ignore = true;
            LastCheckedTimeSpan_Gemini2Poco_Ignore = true;
            LastUpdatedTimeSpan_Gemini2Poco_Ignore = true;
            UpdateEnabled_Gemini2Poco_Ignore = true;
            UpdaterAvailable_Gemini2Poco_Ignore = true;
            MayUpdateRarely_Gemini2Poco_Ignore = true;
            EngineInfoValid_Gemini2Poco_Ignore = true;
        }
        #endregion
        #region poco2gemini deactivation variables (for ignoring a property on gemini side)
        /// <summary>
        /// These flags mirror the Gemini2Poco set but apply only to ExportToGeminiObject. A field
        /// can therefore be imported and yet never written back.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastUpdateTime_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastCheckedTime_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineVersion_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool PatternVersion_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineInfo_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineId_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DaysLeftBeforeOld_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool PatternInfoUrl_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineTypeName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastCheckedTimeSpan_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastUpdatedTimeSpan_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool UpdateEnabled_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool UpdaterAvailable_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool MayUpdateRarely_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool EngineInfoValid_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Sets all 16 scalar Poco2Gemini flags. Nothing in this class resets them to false.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DisplayName_Poco2Gemini_Ignore = true;
            LastUpdateTime_Poco2Gemini_Ignore = true;
            LastCheckedTime_Poco2Gemini_Ignore = true;
            EngineVersion_Poco2Gemini_Ignore = true;
            PatternVersion_Poco2Gemini_Ignore = true;
            EngineInfo_Poco2Gemini_Ignore = true;
            EngineId_Poco2Gemini_Ignore = true;
            DaysLeftBeforeOld_Poco2Gemini_Ignore = true;
            PatternInfoUrl_Poco2Gemini_Ignore = true;
            EngineTypeName_Poco2Gemini_Ignore = true;
            LastCheckedTimeSpan_Poco2Gemini_Ignore = true;
            LastUpdatedTimeSpan_Poco2Gemini_Ignore = true;
            UpdateEnabled_Poco2Gemini_Ignore = true;
            UpdaterAvailable_Poco2Gemini_Ignore = true;
            MayUpdateRarely_Poco2Gemini_Ignore = true;
            EngineInfoValid_Poco2Gemini_Ignore = true;
        }
        #endregion
        #endregion
        #region export functions for automatic code
        /// <summary>
        /// Copies a field only when its flag is clear and it holds a value. Null therefore means
        /// "leave the backend value unchanged". Example: DisplayName is null and the backend holds
        /// a name, so the name stays. Links are written separately by ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            SellenorObj.StatusEngine obj = (SellenorObj.StatusEngine)entity;
            // The base runs first, so inherited members are exported before the fields of this
            // class.
            base.ExportToGeminiObject(obj);
            // A null string is skipped, but an empty string is a value and is written.
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
            {
                obj.DisplayName = DisplayName;
            }
            if (!LastUpdateTime_Poco2Gemini_Ignore && LastUpdateTime.HasValue)
            {
                // DateTime values pass through ConvertSellenorDateTime in both directions, so the
                // conversion rules for both directions live in that one helper.
                obj.LastUpdateTime = ConvertSellenorDateTime(LastUpdateTime.Value);
            }
            if (!LastCheckedTime_Poco2Gemini_Ignore && LastCheckedTime.HasValue)
            {
                obj.LastCheckedTime = ConvertSellenorDateTime(LastCheckedTime.Value);
            }
            if (!EngineVersion_Poco2Gemini_Ignore && EngineVersion != null)
            {
                obj.EngineVersion = EngineVersion;
            }
            if (!PatternVersion_Poco2Gemini_Ignore && PatternVersion != null)
            {
                obj.PatternVersion = PatternVersion;
            }
            if (!EngineInfo_Poco2Gemini_Ignore && EngineInfo != null)
            {
                obj.EngineInfo = EngineInfo;
            }
            if (!EngineId_Poco2Gemini_Ignore && EngineId != null)
            {
                obj.EngineId = EngineId;
            }
            if (!DaysLeftBeforeOld_Poco2Gemini_Ignore && DaysLeftBeforeOld.HasValue)
            {
                // Unwrapped with .Value, which is safe to call only because HasValue was checked
                // in the condition above.
                obj.DaysLeftBeforeOld = DaysLeftBeforeOld.Value;
            }
            if (!PatternInfoUrl_Poco2Gemini_Ignore && PatternInfoUrl != null)
            {
                obj.PatternInfoUrl = PatternInfoUrl;
            }
            if (!EngineTypeName_Poco2Gemini_Ignore && EngineTypeName != null)
            {
                obj.EngineTypeName = EngineTypeName;
            }
            // The null check applies to the string; an empty string is still passed to
            // ConvertSellenorDuration.
            if (!LastCheckedTimeSpan_Poco2Gemini_Ignore && LastCheckedTimeSpan != null)
            {
                obj.LastCheckedTimeSpan = ConvertSellenorDuration(LastCheckedTimeSpan);
            }
            if (!LastUpdatedTimeSpan_Poco2Gemini_Ignore && LastUpdatedTimeSpan != null)
            {
                obj.LastUpdatedTimeSpan = ConvertSellenorDuration(LastUpdatedTimeSpan);
            }
            // The HasValue check skips only null. A false value is still written to the backend.
            if (!UpdateEnabled_Poco2Gemini_Ignore && UpdateEnabled.HasValue)
            {
                obj.UpdateEnabled = UpdateEnabled.Value;
            }
            if (!UpdaterAvailable_Poco2Gemini_Ignore && UpdaterAvailable.HasValue)
            {
                obj.UpdaterAvailable = UpdaterAvailable.Value;
            }
            if (!MayUpdateRarely_Poco2Gemini_Ignore && MayUpdateRarely.HasValue)
            {
                obj.MayUpdateRarely = MayUpdateRarely.Value;
            }
            if (!EngineInfoValid_Poco2Gemini_Ignore && EngineInfoValid.HasValue)
            {
                obj.EngineInfoValid = EngineInfoValid.Value;
            }
        }
        /// <summary>
        /// Writes the three links into the backend object within ctx. A link is written only if its
        /// key is in ExportReferenceHandling. Null info writes a reference, and non-null info
        /// writes the embedded object. In each branch the change-log call comes before the set
        /// call.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            SellenorObj.StatusEngine obj = (SellenorObj.StatusEngine)entity;
            base.ExportReferencedObjects(ctx, obj);
            if(ExportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.EWSScanResult))
            {
                var info = ExportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.EWSScanResult];
                // Null info selects the reference path, matching how import fills
                // EWSScanResult_Ref in the same case.
                if(info == null)
                {
                    // A null _Ref does nothing, so the backend link is neither cleared nor
                    // changed.
                    if(EWSScanResult_Ref!=null)
                    {
                        // The change-log entry is recorded before the backend link is set, using
                        // the same member key.
                        Services.SetChangeLogReference<StatusEngine, EWSScanResult.ReferenceObject>(this, SellenorObj.StatusEngine.MemberSchema.EWSScanResult, EWSScanResult_Ref);
                        Services.SetSingleReference<EWSScanResult.ReferenceObject, SellenorObj.EWSScanResult>(ctx, EWSScanResult_Ref, obj, SellenorObj.StatusEngine.MemberSchema.EWSScanResult);
                    }
                }
                else
                {
                    if(EWSScanResult != null)
                    {
                        // info.LogAsReference decides how the change log records the embedded
                        // object.
                        Services.SetChangeLogObject<StatusEngine, EWSScanResult>(this, SellenorObj.StatusEngine.MemberSchema.EWSScanResult, EWSScanResult, info.LogAsReference);
                        // IsCreating(obj) tells SetSingleObject whether the owning backend object
                        // is being created. The info is passed on so the nested object's own links
                        // follow it.
                        Services.SetSingleObject<EWSScanResult, SellenorObj.EWSScanResult>(ctx, EWSScanResult, obj, SellenorObj.StatusEngine.MemberSchema.EWSScanResult, IsCreating(obj), info);
                    }
                }
            }
            // Same export pattern for Server: a missing key skips it, null info uses Server_Ref,
            // and non-null info uses the embedded Server.
            if(ExportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.Server))
            {
                var info = ExportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.Server];
                if(info == null)
                {
                    if(Server_Ref!=null)
                    {
                        Services.SetChangeLogReference<StatusEngine, StatusServer.ReferenceObject>(this, SellenorObj.StatusEngine.MemberSchema.Server, Server_Ref);
                        Services.SetSingleReference<StatusServer.ReferenceObject, SellenorObj.StatusServer>(ctx, Server_Ref, obj, SellenorObj.StatusEngine.MemberSchema.Server);
                    }
                }
                else
                {
                    if(Server != null)
                    {
                        Services.SetChangeLogObject<StatusEngine, StatusServer>(this, SellenorObj.StatusEngine.MemberSchema.Server, Server, info.LogAsReference);
                        Services.SetSingleObject<StatusServer, SellenorObj.StatusServer>(ctx, Server, obj, SellenorObj.StatusEngine.MemberSchema.Server, IsCreating(obj), info);
                    }
                }
            }
            // Same export pattern for StatusTest.
            if(ExportReferenceHandling.ContainsKey(SellenorObj.StatusEngine.MemberSchema.StatusTest))
            {
                var info = ExportReferenceHandling[SellenorObj.StatusEngine.MemberSchema.StatusTest];
                if(info == null)
                {
                    if(StatusTest_Ref!=null)
                    {
                        Services.SetChangeLogReference<StatusEngine, StatusTest.ReferenceObject>(this, SellenorObj.StatusEngine.MemberSchema.StatusTest, StatusTest_Ref);
                        Services.SetSingleReference<StatusTest.ReferenceObject, SellenorObj.StatusTest>(ctx, StatusTest_Ref, obj, SellenorObj.StatusEngine.MemberSchema.StatusTest);
                    }
                }
                else
                {
                    if(StatusTest != null)
                    {
                        Services.SetChangeLogObject<StatusEngine, StatusTest>(this, SellenorObj.StatusEngine.MemberSchema.StatusTest, StatusTest, info.LogAsReference);
                        Services.SetSingleObject<StatusTest, SellenorObj.StatusTest>(ctx, StatusTest, obj, SellenorObj.StatusEngine.MemberSchema.StatusTest, IsCreating(obj), info);
                    }
                }
            }
        }
        #endregion

        #endregion

        #region inner classes
        public new class ReferenceObject: SellenorDBEntityTC.ReferenceObject
        {
            #region framework code
            #region fill functions for automatic code

            /// <summary>
            /// After the base fill, only DisplayName is copied. No ignore flags apply here, and the
            /// cast throws InvalidCastException for any other entity type.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                SellenorObj.StatusEngine obj = (SellenorObj.StatusEngine)e;
                base.FillAutomatically(obj);
                DisplayName = obj.DisplayName;
            }
            #endregion

            #endregion

        }
        #endregion

    }

}
