/*
 * Maps a TC.TrailerPositionPattern entity, including its optional tenant override, to and from a
 * JSON-serializable object. Import copies the scalar fields and turns the Override member into a
 * reference or an embedded TenantOverride according to its handling entry. FillManually then
 * records the override's state and, when the override applies, replaces Active and Pattern with
 * the override's values. PrepareForOverride narrows export to the override alone, and
 * BeforeExportToGeminiObject gives a master entity that allows overrides an override entity
 * carrying the chosen Enabled value.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    public class TrailerPositionPattern : SellenorDBEntityTC, IOverridable
    {
        #region public fields
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Active;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Pattern;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? PatternType;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? AllowOverride;
        /// <summary>
        /// Override is filled when the Override handling entry is non-null and Override_Ref when it
        /// is null; neither is filled if the entity has no override.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantOverride Override;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantOverride.ReferenceObject Override_Ref;

        // transient fields
        protected OverrideOption? OverrideOption { get; set; }

        /// <summary>
        /// Set by FillManually only when the entity has an override; otherwise it stays null and is
        /// omitted from JSON. JsonProperty lets Json.NET use the private setter.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? OverrideEnabled { get; private set; }

        /// <summary>
        /// Taken from the override's LastModDate, not from the pattern's own date.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastModDateOverride { get; private set; }
        #endregion

        #region constructor
        #endregion

        /// <summary>
        /// Sets the option that FillManually reads, so it must be called before filling for the
        /// option to take effect. Every scalar field export is turned off, and the export map is
        /// cleared before Override is added as containment, so export then writes only the override
        /// object.
        /// </summary>
        public void PrepareForOverride(OverrideOption? overrideOption = null)
        {
            OverrideOption = overrideOption;

            DeactivateAllPoco2Gemini();
            ExportReferenceHandling.Clear();
            ExportReferenceHandling[TC.TrailerPositionPattern.MemberSchema.Override] = ExportInfo.CreateContainment();
        }

        #region FillManually
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);

            // Without an override nothing more happens, and OverrideEnabled and
            // LastModDateOverride stay null.
            if (!(e is TC.TrailerPositionPattern obj) || obj.Override == null) { return; }

            OverrideEnabled = false;
            LastModDateOverride = MelvoRa.Gemini.Poco.Services.GetPocoDateTime(obj.Override.LastModDate);

            // An option other than OverrideData stops here, with OverrideEnabled false and Active
            // and Pattern untouched.
            if (OverrideOption.HasValue && OverrideOption != Poco.OverrideOption.OverrideData) { return; }

            // OverrideData forces the override on even when the stored override is disabled. For
            // example, option null with Override.Enabled true gives true, and option OverrideData
            // with Enabled false also gives true.
            OverrideEnabled = obj.Override.Enabled || OverrideOption == Poco.OverrideOption.OverrideData;

            // When enabled, the override's Active and Pattern are used; otherwise the pattern's
            // own values are set. Either way, whatever these fields held before is overwritten.
            Active = OverrideEnabled.Value ? obj.Override.Active : obj.Active;
            Pattern = OverrideEnabled.Value ? obj.Override.Pattern : obj.Pattern;
        }
        #endregion

        /// <summary>
        /// Acts only on a master entity whose AllowOverride is true. A missing override entity is
        /// created in the pattern's context and registered with UpdateEntity before it is used.
        /// </summary>
        public override void BeforeExportToGeminiObject(SellenorDBEntity entity)
        {
            base.BeforeExportToGeminiObject(entity);

            if (entity.IsMasterEntity()) {
                if (entity is TC.TrailerPositionPattern obj && obj.AllowOverride) {
                    if (obj.Override is null) {
                        var overide = Services.CreateEntity<TC.TrailerPosPatternOverride>(obj.DBContext);
                        obj.Override = overide;
                        obj.DBContext.UpdateEntity(overide);
                    }

                    // Enabled is changed inside a KeepModificationDate scope on the override. It
                    // is copied only when OverrideEnabled holds a value, from FillManually or
                    // incoming JSON; null leaves the override's Enabled as it is.
                    using (new SellenorDBEntity.KeepModificationDate(obj.Override)) {
                        if (OverrideEnabled.HasValue) {
                            obj.Override.Enabled = OverrideEnabled.Value;
                        }
                    }
                }
            }
        }

        #region ImportFromGeminiObject
        /// <summary>
        /// Runs the base fill first, then copies each scalar field unless its ignore flag is set,
        /// then handles the Override member.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var obj = (TC.TrailerPositionPattern)e;
            base.FillAutomatically(obj, noid);
            if (!Active_Gemini2Poco_Ignore) { Active = obj.Active; }
            if (!DisplayName_Gemini2Poco_Ignore) { DisplayName = obj.DisplayName; }
            if (!Pattern_Gemini2Poco_Ignore) { Pattern = obj.Pattern; }
            if (!Comment_Gemini2Poco_Ignore) { Comment = obj.Comment; }
            if (!PatternType_Gemini2Poco_Ignore) { PatternType = obj.PatternType; }
            if (!AllowOverride_Gemini2Poco_Ignore) { AllowOverride = obj.AllowOverride; }

            if (ImportReferenceHandling.ContainsKey(TC.TrailerPositionPattern.MemberSchema.Override)) {
                var refInfo = ImportReferenceHandling[TC.TrailerPositionPattern.MemberSchema.Override];
                var refObj = obj.Override;
                if (refObj is object) {
                    if (refInfo is null) {
                        Override_Ref = new TenantOverride.ReferenceObject();
                        Override_Ref.Fill(refObj);
                    } else {
                        Override = new TenantOverride();
                        Override.FillEmbedded(refObj, noid, refInfo);
                    }
                }
            }
        }
        /// <summary>
        /// Only an embedded Override is protected. An import entry for Override decides alone, even
        /// when it is null; the export entry is checked only if there is no import entry.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.TrailerPositionPattern.MemberSchema.Override)) {
                if (ImportReferenceHandling[TC.TrailerPositionPattern.MemberSchema.Override] is object) {
                    Override?.Protect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(TC.TrailerPositionPattern.MemberSchema.Override) && ExportReferenceHandling[TC.TrailerPositionPattern.MemberSchema.Override] is object) {
                Override?.Protect(dataProtector);
            }
        }

        /// <summary>
        /// Uses the same rules as ProtectAutomatically to decide whether the embedded Override is
        /// reached.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.TrailerPositionPattern.MemberSchema.Override)) {
                if (ImportReferenceHandling[TC.TrailerPositionPattern.MemberSchema.Override] is object) {
                    Override?.Unprotect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(TC.TrailerPositionPattern.MemberSchema.Override) && ExportReferenceHandling[TC.TrailerPositionPattern.MemberSchema.Override] is object) {
                Override?.Unprotect(dataProtector);
            }
        }
        /// <summary>
        /// Kept out of JSON; when true, FillAutomatically does not copy the matching field.
        /// </summary>
        [JsonIgnore]
        protected bool Active_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Pattern_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool PatternType_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool AllowOverride_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Lets a subclass switch off every field import and then re-enable chosen fields one flag
        /// at a time.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Active_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Pattern_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            PatternType_Gemini2Poco_Ignore = true;
            AllowOverride_Gemini2Poco_Ignore = true;
        }
        #endregion

        #region ExportToGeminiObject
        [JsonIgnore]
        protected bool Active_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Pattern_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool PatternType_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool AllowOverride_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Used by PrepareForOverride and TrailerPositionPatternEdit.SetForNegativeId as the
        /// starting point before re-enabling chosen fields.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            Active_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Pattern_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            PatternType_Poco2Gemini_Ignore = true;
            AllowOverride_Poco2Gemini_Ignore = true;
        }
        /// <summary>
        /// Nullable fields are written only when they hold a value, so a partial object changes
        /// only what it carries. A false Active is still written; only null is skipped.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var obj = (TC.TrailerPositionPattern)entity;
            base.ExportToGeminiObject(obj);
            if (!Active_Poco2Gemini_Ignore && Active.HasValue) { obj.Active = Active.Value; }
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName is object) { obj.DisplayName = DisplayName; }
            if (!Pattern_Poco2Gemini_Ignore && Pattern is object) { obj.Pattern = Pattern; }
            if (!Comment_Poco2Gemini_Ignore && Comment is object) { obj.Comment = Comment; }
            if (!PatternType_Poco2Gemini_Ignore && PatternType.HasValue) { obj.PatternType = PatternType.Value; }
            if (!AllowOverride_Poco2Gemini_Ignore && AllowOverride.HasValue) { obj.AllowOverride = AllowOverride.Value; }
        }
        /// <summary>
        /// A non-null export entry writes Override as a full TrailerPosPatternOverride, and a null
        /// entry writes Override_Ref as a reference; in both cases the change log comes before the
        /// set call. After PrepareForOverride this entry holds the containment info.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var obj = (TC.TrailerPositionPattern)entity;
            base.ExportReferencedObjects(ctx, obj);
            if (ExportReferenceHandling.ContainsKey(TC.TrailerPositionPattern.MemberSchema.Override)) {
                var refInfo = ExportReferenceHandling[TC.TrailerPositionPattern.MemberSchema.Override];
                if (refInfo is object) {
                    if (Override is object) {
                        Services.SetChangeLogObject<TrailerPositionPattern, TenantOverride>(this, TC.TrailerPositionPattern.MemberSchema.Override, Override, refInfo.LogAsReference);
                        Services.SetSingleObject<TenantOverride, TrailerPosPatternOverride>(ctx, Override, obj, TC.TrailerPositionPattern.MemberSchema.Override, IsCreating(obj), refInfo);
                    }
                } else if (Override_Ref is object) {
                    Services.SetChangeLogReference<TrailerPositionPattern, TenantOverride.ReferenceObject>(this, TC.TrailerPositionPattern.MemberSchema.Override, Override_Ref);
                    Services.SetSingleReference<TenantOverride.ReferenceObject, TrailerPosPatternOverride>(ctx, Override_Ref, obj, TC.TrailerPositionPattern.MemberSchema.Override);
                }
            }
        }

        #endregion

        #region ReferenceObject
        /// <summary>
        /// Hides the base ReferenceObject so that a reference to a pattern also carries its
        /// DisplayName.
        /// </summary>
        new public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var obj = (TC.TrailerPositionPattern)e;
                base.FillAutomatically(obj);
                DisplayName = obj.DisplayName;
            }
        }
        #endregion
    }
}
