/*
 * Converts a trailer document between the TC.TrailerDocument database entity and a JSON-serialised
 * object in both directions, along with its footer jobs, images, data sources and tenant override.
 * FillAutomatically and FillManually read the entity into the public fields. ExportToGeminiObject,
 * ExportReferencedObjects and BeforeExportToGeminiObject write those fields back. Two sets of
 * per-field flags decide which scalar fields are read or written. ImportReferenceHandling and
 * ExportReferenceHandling decide, for each related member, whether it is skipped, carried as
 * lightweight references or carried as embedded objects. For override editing, PrepareForOverride
 * must run before filling, because FillManually reads the option it stores and may swap in the
 * override's body texts and images.
 */
namespace TC.Poco
{
    using OBDALIA.Poco;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;

    // ReSharper disable SuggestVarOrType_Elsewhere


    /// <summary>
    /// POCO class for TrailerDocument
    /// </summary>
    public class TrailerDocument : SellenorDBEntityTC, IOverridable
    {
        #region members

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? Priority;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? IsReadOnly;

        /// <summary>
        /// Filled from the entity, or from the override when FillManually finds the override
        /// enabled. BeforeExportToGeminiObject also copies it into an enabled override.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String BodyHtml;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String BodyText;

        /// <summary>
        /// Passed through PocoEntity.ConvertSellenorDateTime in both directions, here and in
        /// ExportToGeminiObject. DateEnd is handled the same way.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? DateStart;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? LimitValidity;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? DateEnd;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? Active;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String Comment;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? UserDefinedPlainText;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? RtfFromHtml;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? ManualEditHtml;

        /// <summary>
        /// Not filled from the entity unless BodyRTF_Gemini2Poco_Ignore is cleared, because the
        /// constructor sets that flag. ExportToGeminiObject still writes it when it is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String BodyRTF;

        /// <summary>
        /// BeforeExportToGeminiObject checks the entity's AllowOverride, not this field. This field
        /// only reaches the entity through ExportToGeminiObject.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? AllowOverride;

        /// <summary>
        /// Holds the entity's FooterJobs as embedded copies, filled only when the FooterJobs import
        /// entry is non-null. A null entry fills Jobs_Ref with references instead. The
        /// constructor's null entry makes Jobs_Ref the default. On export, the jobs are written to
        /// JobTrailer entities.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase> Jobs;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase.ReferenceObject> Jobs_Ref;

        /// <summary>
        /// Embedded by default, because the constructor gives Images a non-null ImportInfo.
        /// FillWithOverride replaces this list with the override's images, but leaves Images_Ref
        /// untouched.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerImage> Images;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerImage.ReferenceObject> Images_Ref;

        /// <summary>
        /// Follows the same embed-or-reference rule as Images, keyed on the DataSources import
        /// entry. It is embedded by default.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerDataSource> DataSources;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerDataSource.ReferenceObject> DataSources_Ref;

        /// <summary>
        /// Filled only when ImportReferenceHandling has an Override key, which the constructor does
        /// not add. After PrepareForOverride it is written back as a contained single object.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantOverride Override;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TenantOverride.ReferenceObject Override_Ref;

        /// <summary>
        /// Set by PrepareForOverride and read by FillManually. Null means the override's stored
        /// Enabled flag decides whether override content is loaded.
        /// </summary>
        protected OverrideOption? OverrideOption { get; set; }

        #endregion members

        #region constructors

        /// <summary>
        /// Sets the default reference handling. On fill, images and data sources are embedded and
        /// footer jobs are carried as references, while Override has no import entry and is
        /// skipped. On export, images and data sources are written with LogAsReference, and footer
        /// jobs and the override have no export entry, so ExportReferencedObjects leaves them
        /// alone.
        /// </summary>
        public TrailerDocument()
        {
            // Only the Gemini2Poco flag is set. BodyRTF_Poco2Gemini_Ignore keeps its default of
            // false, so a BodyRTF supplied in the object is still written to the entity.
            BodyRTF_Gemini2Poco_Ignore = true;
            ImportReferenceHandling[TC.TrailerDocument.MemberSchema.Images] = new ImportInfo();
            // A null value is different from a missing key. Null means "read as references"
            // (Jobs_Ref), while a missing key would skip footer jobs entirely.
            ImportReferenceHandling[TC.TrailerDocument.MemberSchema.FooterJobs] = null;
            ImportReferenceHandling[TC.TrailerDocument.MemberSchema.DataSources] = new ImportInfo();

            ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Images] = new ExportInfo { LogAsReference = true };
            ExportReferenceHandling[TC.TrailerDocument.MemberSchema.DataSources] = new ExportInfo { LogAsReference = true };
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// Set only by FillManually. It stays null when the entity has no override or the fill has
        /// not run. BeforeExportToGeminiObject copies it into the override's Enabled flag only when
        /// it is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Boolean? OverrideEnabled { get; private set; }

        /// <summary>
        /// Taken from the override's LastModDate through GetPocoDateTime. It is set whenever the
        /// entity has an override, whatever OverrideOption is.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastModDateOverride { get; private set; }

        #endregion properties

        /// <summary>
        /// Switches the instance into override mode and must be called before the fill, because
        /// FillManually reads OverrideOption. Afterwards ExportToGeminiObject writes only Active
        /// among this class's scalars. ExportReferencedObjects writes the Override member and skips
        /// the main Images member, whose check excludes the case where an Override entry exists.
        /// The body fields and images reach the override through BeforeExportToGeminiObject.
        /// </summary>
        public void PrepareForOverride(OverrideOption? overrideOption = null)
        {
            OverrideOption = overrideOption;

            // Sets every Poco2Gemini flag and then clears Active's, so Active is the only scalar
            // still exported.
            DeactivateAllPoco2Gemini();
            Active_Poco2Gemini_Ignore = false;

            // Clearing removes the default DataSources entry, so data sources are not written back
            // in override mode. Images is re-added so BeforeExportToGeminiObject finds an
            // ExportInfo when it writes images to the override.
            ExportReferenceHandling.Clear();
            ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Override] = ExportInfo.CreateContainment();
            ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Images] = new ExportInfo { LogAsReference = true };
        }

        /// <summary>
        /// Adds the override handling on top of the base fill. Nothing changes when the entity is
        /// not a TC.TrailerDocument or has no override, because the as-cast yields null or Override
        /// is null.
        /// </summary>
        protected override void FillManually(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);
            var trailerDocument = e as TC.TrailerDocument;

            if (trailerDocument != null && trailerDocument.Override != null)
            {
                // Starts as false, so any OverrideOption other than null or OverrideData leaves it
                // false and keeps the main document's values.
                OverrideEnabled = false;
                LastModDateOverride = MelvoRa.Gemini.Poco.Services.GetPocoDateTime(trailerDocument.Override.LastModDate);
                if (OverrideOption == null || OverrideOption == Poco.OverrideOption.OverrideData)
                {
                    // Worked cases: with option null and stored Enabled false, the result is false
                    // and nothing is swapped. With option OverrideData and stored Enabled false,
                    // the result is true and the override content is loaded anyway. With option
                    // null and stored Enabled true, the result is true.
                    OverrideEnabled = trailerDocument.Override.Enabled || OverrideOption == Poco.OverrideOption.OverrideData;
                    if (OverrideEnabled == true)
                    {
                        FillWithOverride(trailerDocument);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces BodyHtml, BodyText, RtfFromHtml, UserDefinedPlainText and Images with the
        /// override's values. Other fields, such as BodyRTF and ManualEditHtml, keep what the main
        /// document supplied.
        /// </summary>
        private void FillWithOverride(TC.TrailerDocument trailerDocument)
        {
            BodyHtml = trailerDocument.Override.BodyHtml;
            BodyText = trailerDocument.Override.BodyText;
            RtfFromHtml = trailerDocument.Override.RTFfromHtml;
            UserDefinedPlainText = trailerDocument.Override.UserdefinedPlainText;
            // Builds new TrailerImage objects from each override image, replacing any list
            // FillAutomatically produced. An override with two images gives a two-element list,
            // whatever the main document held.
            Images = trailerDocument.Override.Images.Select(i => new TrailerImage(i, false)).ToList();
        }

        /// <summary>
        /// Writes the body texts and images into the entity's override instead of the main
        /// document. This applies only when the entity allows overrides and IsMasterEntity is true;
        /// any other entity is left as it is.
        /// </summary>
        public override void BeforeExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var tr = entity as TC.TrailerDocument;
            if (tr != null && tr.AllowOverride && tr.IsMasterEntity())
            {
                // The first export on an entity without an override creates one through the
                // entity's DBContext, attaches it and registers it with UpdateEntity, so the
                // writes below have a target.
                if (tr.Override == null)
                {
                    var trailerDocumentOverride = Services.CreateEntity<TC.TrailerDocumentOverride>(tr.DBContext);
                    tr.Override = trailerDocumentOverride;
                    tr.DBContext.UpdateEntity(trailerDocumentOverride);
                }

                // Every write to the override happens inside a KeepModificationDate scope on the
                // override entity. The early return below also leaves the scope through the using
                // block.
                using (new MelvoRa.Gemini.SellenorDBEntity.KeepModificationDate(tr.Override))
                {
                    // A null OverrideEnabled keeps the stored flag. If that flag is false, the
                    // method returns and the override content is not touched.
                    if (OverrideEnabled != null) tr.Override.Enabled = OverrideEnabled.Value;
                    if (tr.Override.Enabled == false) return;

                    tr.Override.BodyHtml = BodyHtml;
                    tr.Override.BodyText = BodyText;
                    // The body strings are assigned even when null, but the two booleans are
                    // copied only when they have a value. A missing RtfFromHtml therefore keeps
                    // the override's current value, while a missing BodyHtml clears it.
                    if (RtfFromHtml.HasValue) tr.Override.RTFfromHtml = RtfFromHtml.Value;
                    if (UserDefinedPlainText.HasValue) tr.Override.UserdefinedPlainText = UserDefinedPlainText.Value;
                    // Both the constructor and PrepareForOverride put an Images entry here, so
                    // this lookup finds one in either state.
                    var exportInfo = ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Images];
                    if (exportInfo != null && Images != null)
                    {
                        Services.SetChangeLogObject<TrailerDocument, TrailerImage>(this, TC.TrailerDocument.MemberSchema.Images, Images, exportInfo.LogAsReference);
                        // Uses IsCreating on the override rather than on the document, so image
                        // handling follows the override's own create/update state.
                        Services.SetMultiObject<TrailerImage, TC.TrailerImage>(tr.DBContext, Images, tr.Override, TC.TrailerDocumentOverride.MemberSchema.Images, this.IsCreating(tr.Override), exportInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each scalar whose Gemini2Poco flag is false, then fills each related member that
        /// has an ImportReferenceHandling key. A null entry gives reference objects, and a non-null
        /// ImportInfo gives embedded objects built with FillEmbedded.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // A direct cast, so an entity of another type throws InvalidCastException.
            // FillManually uses an as-cast and tolerates that case.
            var tr = (TC.TrailerDocument)e;

            base.FillAutomatically(tr, noid);
            if (!BodyHtml_Gemini2Poco_Ignore) BodyHtml = tr.BodyHtml;
            if (!BodyText_Gemini2Poco_Ignore) BodyText = tr.BodyText;
            if (!DateStart_Gemini2Poco_Ignore) DateStart = PocoEntity.ConvertSellenorDateTime(tr.DateStart);
            if (!LimitValidity_Gemini2Poco_Ignore) LimitValidity = tr.LimitValidity;
            if (!DateEnd_Gemini2Poco_Ignore) DateEnd = PocoEntity.ConvertSellenorDateTime(tr.DateEnd);
            if (!DisplayName_Gemini2Poco_Ignore) DisplayName = tr.DisplayName;
            if (!Active_Gemini2Poco_Ignore) Active = tr.Active;
            if (!Comment_Gemini2Poco_Ignore) Comment = tr.Comment;
            if (!UserDefinedPlainText_Gemini2Poco_Ignore) UserDefinedPlainText = tr.UserdefinedPlainText;
            if (!RtfFromHtml_Gemini2Poco_Ignore) RtfFromHtml = tr.RTFfromHtml;
            if (!ManualEditHtml_Gemini2Poco_Ignore) ManualEditHtml = tr.ManualEditHtml;
            if (!BodyRTF_Gemini2Poco_Ignore) BodyRTF = tr.BodyRTF;
            if (!AllowOverride_Gemini2Poco_Ignore) AllowOverride = tr.AllowOverride;
            if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.FooterJobs))
            {
                var _JobsCollection = tr.FooterJobs;
                // An empty collection leaves both Jobs and Jobs_Ref as they were (null on a fresh
                // instance). With NullValueHandling.Ignore, the JSON then omits the member instead
                // of writing an empty list.
                if (_JobsCollection.Count > 0)
                {
                    var importInfo = ImportReferenceHandling[TC.TrailerDocument.MemberSchema.FooterJobs];
                    // A null ImportInfo means references only: each job becomes a ReferenceObject
                    // filled from the entity.
                    if (importInfo == null)
                    {
                        Jobs_Ref = new List<JobBase.ReferenceObject>();
                        foreach (var _obj in _JobsCollection)
                        {
                            var reference = new JobBase.ReferenceObject();
                            reference.Fill(_obj);
                            Jobs_Ref.Add(reference);
                        }
                    }
                    else
                    {
                        Jobs = new List<JobBase>();
                        foreach (var _obj in _JobsCollection)
                        {
                            var poco = new JobBase();
                            poco.FillEmbedded(_obj, noid, importInfo);
                            Jobs.Add(poco);
                        }
                    }
                }
            }
            // Follows the same rule as footer jobs. With the constructor's non-null ImportInfo,
            // three entity images become three embedded TrailerImage objects.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Images))
            {
                var _ImagesCollection = tr.Images;
                if (_ImagesCollection.Count > 0)
                {
                    var importInfo = ImportReferenceHandling[TC.TrailerDocument.MemberSchema.Images];
                    if (importInfo == null)
                    {
                        Images_Ref = new List<TrailerImage.ReferenceObject>();
                        foreach (var _obj in _ImagesCollection)
                        {
                            var reference = new TrailerImage.ReferenceObject();
                            reference.Fill(_obj);
                            Images_Ref.Add(reference);
                        }
                    }
                    else
                    {
                        Images = new List<TrailerImage>();
                        foreach (var _obj in _ImagesCollection)
                        {
                            var poco = new TrailerImage();
                            poco.FillEmbedded(_obj, noid, importInfo);
                            Images.Add(poco);
                        }
                    }
                }
            }
            // Data sources follow the same embed-or-reference rule, with no special handling.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.DataSources))
            {
                var _DataSourcesCollection = tr.DataSources;
                if (_DataSourcesCollection.Count > 0)
                {
                    var importInfo = ImportReferenceHandling[TC.TrailerDocument.MemberSchema.DataSources];
                    if (importInfo == null)
                    {
                        DataSources_Ref = new List<TrailerDataSource.ReferenceObject>();
                        foreach (var _obj in _DataSourcesCollection)
                        {
                            var reference = new TrailerDataSource.ReferenceObject();
                            reference.Fill(_obj);
                            DataSources_Ref.Add(reference);
                        }
                    }
                    else
                    {
                        DataSources = new List<TrailerDataSource>();
                        foreach (var _obj in _DataSourcesCollection)
                        {
                            var poco = new TrailerDataSource();
                            poco.FillEmbedded(_obj, noid, importInfo);
                            DataSources.Add(poco);
                        }
                    }
                }
            }
            // Override is a single object rather than a collection, so a null override fills
            // neither Override nor Override_Ref.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Override))
            {
                var _sellenor_obj_ref_Override = tr.Override;
                if (_sellenor_obj_ref_Override != null)
                {
                    var importInfo = ImportReferenceHandling[TC.TrailerDocument.MemberSchema.Override];
                    if (importInfo == null)
                    {
                        Override_Ref = new TenantOverride.ReferenceObject();
                        Override_Ref.Fill(_sellenor_obj_ref_Override);
                    }
                    else
                    {
                        Override = new TenantOverride();
                        Override.FillEmbedded(_sellenor_obj_ref_Override, noid, importInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the data protector to embedded children only. For each collection, the import
        /// entry decides when its key exists, even when its value is null. The export entry is
        /// checked only when no import key exists. Reference lists such as Jobs_Ref are never
        /// passed on. Null elements are skipped.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (Jobs != null)
            {
                // With the constructor defaults, FooterJobs has a null import entry, so embedded
                // Jobs, if any, are not protected.
                if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.FooterJobs))
                {
                    if (ImportReferenceHandling[TC.TrailerDocument.MemberSchema.FooterJobs] != null)
                        foreach (var _obj in Jobs)
                        {
                            if (_obj == null) continue;
                            _obj.Protect(dataProtector);
                        }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.FooterJobs) && ExportReferenceHandling[TC.TrailerDocument.MemberSchema.FooterJobs] != null)
                {
                    foreach (var _obj in Jobs)
                    {
                        if (_obj == null) continue;
                        _obj.Protect(dataProtector);
                    }
                }
            }

            if (Images != null)
            {
                // With the constructor defaults, Images has a non-null import entry, so every
                // non-null image is protected.
                if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Images))
                {
                    if (ImportReferenceHandling[TC.TrailerDocument.MemberSchema.Images] != null)
                        foreach (var _obj in Images)
                        {
                            if (_obj == null) continue;
                            _obj.Protect(dataProtector);
                        }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Images) && ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Images] != null)
                {
                    foreach (var _obj in Images)
                    {
                        if (_obj == null) continue;
                        _obj.Protect(dataProtector);
                    }
                }
            }

            if (DataSources != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.DataSources))
                {
                    if (ImportReferenceHandling[TC.TrailerDocument.MemberSchema.DataSources] != null)
                        foreach (var _obj in DataSources)
                        {
                            if (_obj == null) continue;
                            _obj.Protect(dataProtector);
                        }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.DataSources) && ExportReferenceHandling[TC.TrailerDocument.MemberSchema.DataSources] != null)
                {
                    foreach (var _obj in DataSources)
                    {
                        if (_obj == null) continue;
                        _obj.Protect(dataProtector);
                    }
                }
            }

            // Override is protected only when it was embedded or will be exported as an object.
            // The null-conditional call covers an Override that was never filled.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Override))
            {
                if (ImportReferenceHandling[TC.TrailerDocument.MemberSchema.Override] != null)
                    Override?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Override) && ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Override] != null)
            {
                Override?.Protect(dataProtector);
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically branch for branch, calling Unprotect on the same set of
        /// embedded children. Any new member added to one method needs the same rule in the other.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (Jobs != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.FooterJobs))
                {
                    if (ImportReferenceHandling[TC.TrailerDocument.MemberSchema.FooterJobs] != null)
                        foreach (var _obj in Jobs)
                        {
                            if (_obj == null) continue;
                            _obj.Unprotect(dataProtector);
                        }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.FooterJobs) && ExportReferenceHandling[TC.TrailerDocument.MemberSchema.FooterJobs] != null)
                {
                    foreach (var _obj in Jobs)
                    {
                        if (_obj == null) continue;
                        _obj.Unprotect(dataProtector);
                    }
                }
            }

            if (Images != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Images))
                {
                    if (ImportReferenceHandling[TC.TrailerDocument.MemberSchema.Images] != null)
                        foreach (var _obj in Images)
                        {
                            if (_obj == null) continue;
                            _obj.Unprotect(dataProtector);
                        }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Images) && ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Images] != null)
                {
                    foreach (var _obj in Images)
                    {
                        if (_obj == null) continue;
                        _obj.Unprotect(dataProtector);
                    }
                }
            }

            if (DataSources != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.DataSources))
                {
                    if (ImportReferenceHandling[TC.TrailerDocument.MemberSchema.DataSources] != null)
                        foreach (var _obj in DataSources)
                        {
                            if (_obj == null) continue;
                            _obj.Unprotect(dataProtector);
                        }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.DataSources) && ExportReferenceHandling[TC.TrailerDocument.MemberSchema.DataSources] != null)
                {
                    foreach (var _obj in DataSources)
                    {
                        if (_obj == null) continue;
                        _obj.Unprotect(dataProtector);
                    }
                }
            }

            if (ImportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Override))
            {
                if (ImportReferenceHandling[TC.TrailerDocument.MemberSchema.Override] != null)
                    Override?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Override) && ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Override] != null)
            {
                Override?.Unprotect(dataProtector);
            }
        }

        #region Gemini2Poco-export-ignore

        /// <summary>
        /// Each flag defaults to false, so every scalar is read from the entity unless its flag is
        /// set. JsonIgnore keeps these flags out of the serialised form.
        /// </summary>
        [JsonIgnore]
        protected Boolean BodyHtml_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean BodyText_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean DateStart_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean LimitValidity_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean DateEnd_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean DisplayName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean Active_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean Comment_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean UserDefinedPlainText_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean RtfFromHtml_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ManualEditHtml_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean BodyRTF_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AllowOverride_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets every Gemini2Poco flag, so FillAutomatically would copy none of this class's
        /// scalars. Individual flags can then be cleared again to read only selected fields.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            BodyHtml_Gemini2Poco_Ignore = true;
            BodyText_Gemini2Poco_Ignore = true;
            DateStart_Gemini2Poco_Ignore = true;
            LimitValidity_Gemini2Poco_Ignore = true;
            DateEnd_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Active_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            UserDefinedPlainText_Gemini2Poco_Ignore = true;
            RtfFromHtml_Gemini2Poco_Ignore = true;
            ManualEditHtml_Gemini2Poco_Ignore = true;
            BodyRTF_Gemini2Poco_Ignore = true;
            AllowOverride_Gemini2Poco_Ignore = true;
        }

        #endregion Gemini2Poco-export-ignore

        #region Poco2Gemini-export-ignore

        /// <summary>
        /// Each flag defaults to false, so ExportToGeminiObject writes every scalar that has a
        /// value unless its flag is set.
        /// </summary>
        [JsonIgnore]
        protected Boolean BodyHtml_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean BodyText_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean DateStart_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean LimitValidity_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean DateEnd_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean DisplayName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean Active_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean Comment_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean UserDefinedPlainText_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean RtfFromHtml_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean ManualEditHtml_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean BodyRTF_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AllowOverride_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets every export flag. PrepareForOverride calls this and then clears Active's flag.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            BodyHtml_Poco2Gemini_Ignore = true;
            BodyText_Poco2Gemini_Ignore = true;
            DateStart_Poco2Gemini_Ignore = true;
            LimitValidity_Poco2Gemini_Ignore = true;
            DateEnd_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Active_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            UserDefinedPlainText_Poco2Gemini_Ignore = true;
            RtfFromHtml_Poco2Gemini_Ignore = true;
            ManualEditHtml_Poco2Gemini_Ignore = true;
            BodyRTF_Poco2Gemini_Ignore = true;
            AllowOverride_Poco2Gemini_Ignore = true;
        }

        #endregion Poco2Gemini-export-ignore

        /// <summary>
        /// Writes each scalar to the entity only when its Poco2Gemini flag is false and the value
        /// is non-null. A null or missing field therefore keeps the entity's current value and
        /// cannot clear it. For example, a BodyHtml omitted from the JSON leaves the stored HTML
        /// unchanged.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var tr = (TC.TrailerDocument)entity;

            base.ExportToGeminiObject(tr);
            if (!BodyHtml_Poco2Gemini_Ignore && BodyHtml != null) tr.BodyHtml = BodyHtml;
            if (!BodyText_Poco2Gemini_Ignore && BodyText != null) tr.BodyText = BodyText;
            // Converted back to the entity's date type through the same helper used when filling.
            if (!DateStart_Poco2Gemini_Ignore && DateStart.HasValue) tr.DateStart = PocoEntity.ConvertSellenorDateTime(DateStart.Value);
            if (!LimitValidity_Poco2Gemini_Ignore && LimitValidity.HasValue) tr.LimitValidity = LimitValidity.Value;
            if (!DateEnd_Poco2Gemini_Ignore && DateEnd.HasValue) tr.DateEnd = PocoEntity.ConvertSellenorDateTime(DateEnd.Value);
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) tr.DisplayName = DisplayName;
            if (!Active_Poco2Gemini_Ignore && Active.HasValue) tr.Active = Active.Value;
            if (!Comment_Poco2Gemini_Ignore && Comment != null) tr.Comment = Comment;
            if (!UserDefinedPlainText_Poco2Gemini_Ignore && UserDefinedPlainText.HasValue) tr.UserdefinedPlainText = UserDefinedPlainText.Value;
            if (!RtfFromHtml_Poco2Gemini_Ignore && RtfFromHtml.HasValue) tr.RTFfromHtml = RtfFromHtml.Value;
            if (!ManualEditHtml_Poco2Gemini_Ignore && ManualEditHtml.HasValue) tr.ManualEditHtml = ManualEditHtml.Value;
            if (!BodyRTF_Poco2Gemini_Ignore && BodyRTF != null) tr.BodyRTF = BodyRTF;
            if (!AllowOverride_Poco2Gemini_Ignore && AllowOverride.HasValue) tr.AllowOverride = AllowOverride.Value;
        }

        /// <summary>
        /// Writes related members whose ExportReferenceHandling key exists. A non-null ExportInfo
        /// writes full objects through SetMultiObject or SetSingleObject. A null entry writes
        /// references through SetMultiReference or SetSingleReference. Each write is preceded by a
        /// change-log call for the same member.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var tr = (TC.TrailerDocument)entity;

            base.ExportReferencedObjects(ctx, tr);
            // The constructor adds no FooterJobs export entry, so footer jobs are written back
            // only if a caller adds one.
            if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.FooterJobs))
            {
                var importInfo = ExportReferenceHandling[TC.TrailerDocument.MemberSchema.FooterJobs];
                if (importInfo != null)
                {
                    if (Jobs != null)
                    {
                        Services.SetChangeLogObject<TrailerDocument, JobBase>(this, TC.TrailerDocument.MemberSchema.FooterJobs, Jobs, importInfo.LogAsReference);
                        Services.SetMultiObject<JobBase, JobTrailer>(ctx, Jobs, tr, TC.TrailerDocument.MemberSchema.FooterJobs, this.IsCreating(tr), importInfo);
                    }
                }
                else
                {
                    // A null entry reads Jobs_Ref, so embedded Jobs are ignored in this case even
                    // when they are present.
                    if (Jobs_Ref != null)
                    {
                        Services.SetChangeLogReference<TrailerDocument, JobBase.ReferenceObject>(this, TC.TrailerDocument.MemberSchema.FooterJobs, Jobs_Ref);
                        Services.SetMultiReference<JobBase.ReferenceObject, JobTrailer>(ctx, Jobs_Ref, tr, TC.TrailerDocument.MemberSchema.FooterJobs);
                    }
                }
            }

            // With the constructor defaults Images has an entry here, so the images are written to
            // the main document's Images member as well. After PrepareForOverride (Override has an
            // entry) they go only to the override, through BeforeExportToGeminiObject.
            if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Images) && !ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Override))
            {
                var importInfo = ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Images];
                if (importInfo != null)
                {
                    if (Images != null)
                    {
                        Services.SetChangeLogObject<TrailerDocument, TrailerImage>(this, TC.TrailerDocument.MemberSchema.Images, Images, importInfo.LogAsReference);
                        Services.SetMultiObject<TrailerImage, TC.TrailerImage>(ctx, Images, tr, TC.TrailerDocument.MemberSchema.Images, this.IsCreating(tr), importInfo);
                    }
                }
                else
                {
                    if (Images_Ref != null)
                    {
                        Services.SetChangeLogReference<TrailerDocument, TrailerImage.ReferenceObject>(this, TC.TrailerDocument.MemberSchema.Images, Images_Ref);
                        Services.SetMultiReference<TrailerImage.ReferenceObject, TC.TrailerImage>(ctx, Images_Ref, tr, TC.TrailerDocument.MemberSchema.Images);
                    }
                }
            }

            // With the constructor defaults, data sources are written as full objects with
            // LogAsReference. PrepareForOverride clears this entry, so this block is skipped in
            // override mode.
            if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.DataSources))
            {
                var importInfo = ExportReferenceHandling[TC.TrailerDocument.MemberSchema.DataSources];
                if (importInfo != null)
                {
                    if (DataSources != null)
                    {
                        Services.SetChangeLogObject<TrailerDocument, TrailerDataSource>(this, TC.TrailerDocument.MemberSchema.DataSources, DataSources, importInfo.LogAsReference);
                        Services.SetMultiObject<TrailerDataSource, TC.TrailerDataSource>(ctx, DataSources, tr, TC.TrailerDocument.MemberSchema.DataSources, this.IsCreating(tr), importInfo);
                    }
                }
                else
                {
                    if (DataSources_Ref != null)
                    {
                        Services.SetChangeLogReference<TrailerDocument, TrailerDataSource.ReferenceObject>(this, TC.TrailerDocument.MemberSchema.DataSources, DataSources_Ref);
                        Services.SetMultiReference<TrailerDataSource.ReferenceObject, TC.TrailerDataSource>(ctx, DataSources_Ref, tr, TC.TrailerDocument.MemberSchema.DataSources);
                    }
                }
            }

            // Present only after PrepareForOverride, which stores a containment ExportInfo. The
            // Override object is then written through SetSingleObject into a
            // TC.TrailerDocumentOverride.
            if (ExportReferenceHandling.ContainsKey(TC.TrailerDocument.MemberSchema.Override))
            {
                var importInfo = ExportReferenceHandling[TC.TrailerDocument.MemberSchema.Override];
                if (importInfo != null)
                {
                    if (Override != null)
                    {
                        Services.SetChangeLogObject<TrailerDocument, TenantOverride>(this, TC.TrailerDocument.MemberSchema.Override, Override, importInfo.LogAsReference);
                        Services.SetSingleObject<TenantOverride, TC.TrailerDocumentOverride>(ctx, Override, tr, TC.TrailerDocument.MemberSchema.Override, this.IsCreating(tr), importInfo);
                    }
                }
                else
                {
                    if (Override_Ref != null)
                    {
                        Services.SetChangeLogReference<TrailerDocument, TenantOverride.ReferenceObject>(this, TC.TrailerDocument.MemberSchema.Override, Override_Ref);
                        Services.SetSingleReference<TenantOverride.ReferenceObject, TC.TrailerDocumentOverride>(ctx, Override_Ref, tr, TC.TrailerDocument.MemberSchema.Override);
                    }
                }
            }
        }

        #region ReferenceObject

        /// <summary>
        /// A lightweight reference form of a trailer document, used where a document is carried by
        /// reference rather than embedded. It adds Active and Priority to the base reference
        /// fields.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            #region members

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public Boolean? Active;

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public Int64? Priority;

            #endregion members

            /// <summary>
            /// Copies only Active. Priority is not set by either fill method here.
            /// </summary>
            protected override void FillManually(MelvoRa.Gemini.SellenorDBEntity entity)
            {
                base.FillManually(entity);
                var tr = (TC.TrailerDocument)entity;

                Active = tr.Active;
            }

            /// <summary>
            /// Adds DisplayName after the base fill. The direct cast throws for an entity that is
            /// not a TC.TrailerDocument.
            /// </summary>
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var tr = (TC.TrailerDocument)e;

                base.FillAutomatically(tr);
                DisplayName = tr.DisplayName;
            }
        }

        #endregion ReferenceObject
    }
}
