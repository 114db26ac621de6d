/*
 * Copies the fields of a TC.SummaryBase entity into JSON-serialisable public fields and writes
 * them back. FillAutomatically reads the entity and ExportToGeminiObject writes to it, and each
 * direction skips any scalar whose own ignore flag is set. The related LocationSummary,
 * LocationSummaryBlack and Template objects are steered by the ImportReferenceHandling and
 * ExportReferenceHandling maps. A key with a null value means a lightweight reference in the
 * matching _Ref field, and a non-null value means a full embedded copy. The constructor registers
 * only Template, and the two location members are filled and exported only when the entity is a
 * UserlistSummary.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using static TC.Poco.Services;

namespace TC.Poco
{
    /// <summary>
    /// Every serialised field below uses NullValueHandling.Ignore, so unset members are left out of
    /// the JSON rather than written as null.
    /// </summary>
    public class SummaryBase : TC.Poco.SellenorDBEntityTC
    {
        /// <summary>
        /// Full embedded copy, filled only when the import handling value for this member is
        /// non-null. With a null handling value, LocationSummary_Ref is filled instead and this
        /// field stays as it was.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.LocationSummary LocationSummary;

        /// <summary>
        /// Reference-only form of the location summary, used when the handling value for
        /// LocationSummary is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.LocationSummary.ReferenceObject LocationSummary_Ref;

        /// <summary>
        /// Embedded copy of LocationSummaryBlack. It follows the same null/non-null handling rule
        /// as LocationSummary but under its own schema key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.LocationSummary LocationSummaryBlack;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.LocationSummary.ReferenceObject LocationSummaryBlack_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SBDisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SBComment;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SBColumns;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SBSummaryEntry;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SBSummaryDetails;

        /// <summary>
        /// Nullable so that null can mean "not given". ExportToGeminiObject writes it only when
        /// HasValue is true.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SBAllowExternal;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SBStartTimes;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SBPaused;

        /// <summary>
        /// Embedded notification template. With the constructor's default null handling it stays
        /// empty and Template_Ref is used instead.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.NotificationTPL Template;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.NotificationTPL.ReferenceObject Template_Ref;

        /// <summary>
        /// Template is registered with a null handling value in both maps. Its key is therefore
        /// present, so import fills Template_Ref and export goes through SetSingleReference.
        /// Replacing null with a handling object switches both directions to the embedded Template.
        /// </summary>
        public SummaryBase()
            : base()
        {
            this.ImportReferenceHandling[TC.SummaryBase.MemberSchema.Template] = null;
            this.ExportReferenceHandling[TC.SummaryBase.MemberSchema.Template] = null;
        }

        /// <summary>
        /// Creation is never refused; msg is always null.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        /// <summary>
        /// The cast throws InvalidCastException if e is not a TC.SummaryBase. The base fill runs
        /// first, then the location members, the scalars and Template. Members whose key is absent,
        /// or whose entity value is null, are left untouched, so on a new instance they stay null.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.SummaryBase o = (TC.SummaryBase)e;
            base.FillAutomatically(o, noid);
            // Only a UserlistSummary has the two location members. For any other SummaryBase they
            // are skipped entirely.
            if (o is TC.UserlistSummary userlistSummary)
            {
                if (ImportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummary))
                {
                    TC.LocationSummary x = userlistSummary.LocationSummary;
                    if (!Equals(x, null))
                    {
                        var x2 = ImportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummary];
                        // Null handling value: LocationSummary_Ref is filled from the entity.
                        // Non-null value: it is passed on to FillEmbedded, which uses it to fill
                        // the nested object.
                        if (Equals(x2, null))
                        {
                            LocationSummary_Ref = new TC.Poco.LocationSummary.ReferenceObject();
                            LocationSummary_Ref.Fill(x);
                        }
                        else
                        {
                            LocationSummary = new TC.Poco.LocationSummary();
                            LocationSummary.FillEmbedded(x, noid, x2);
                        }
                    }
                }

                if (ImportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummaryBlack))
                {
                    TC.LocationSummary x = userlistSummary.LocationSummaryBlack;
                    if (!Equals(x, null))
                    {
                        var x2 = ImportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummaryBlack];
                        if (Equals(x2, null))
                        {
                            LocationSummaryBlack_Ref = new TC.Poco.LocationSummary.ReferenceObject();
                            LocationSummaryBlack_Ref.Fill(x);
                        }
                        else
                        {
                            LocationSummaryBlack = new TC.Poco.LocationSummary();
                            LocationSummaryBlack.FillEmbedded(x, noid, x2);
                        }
                    }
                }
            }

            // Each scalar is copied unless its Gemini2Poco flag is set. Nulls are copied too, so a
            // null on the entity clears the field here; compare the export, which skips nulls.
            if (!SBDisplayName_Gemini2Poco_Ignore)
                SBDisplayName = o.SBDisplayName;
            if (!SBComment_Gemini2Poco_Ignore)
                SBComment = o.SBComment;
            if (!SBColumns_Gemini2Poco_Ignore)
                SBColumns = o.SBColumns;
            if (!SBSummaryEntry_Gemini2Poco_Ignore)
                SBSummaryEntry = o.SBSummaryEntry;
            if (!SBSummaryDetails_Gemini2Poco_Ignore)
                SBSummaryDetails = o.SBSummaryDetails;
            if (!SBAllowExternal_Gemini2Poco_Ignore)
                SBAllowExternal = o.SBAllowExternal;
            // The timer value is passed through ConvertSellenorTimer rather than copied as it is; see
            // the matching call in ExportToGeminiObject.
            if (!SBStartTimes_Gemini2Poco_Ignore)
                SBStartTimes = PocoEntity.ConvertSellenorTimer(o.SBStartTimes);
            if (!SBPaused_Gemini2Poco_Ignore)
                SBPaused = o.SBPaused;

            // Under the constructor's default the key is present with a null value. A non-null
            // o.Template therefore ends up as Template_Ref and Template stays null.
            if (ImportReferenceHandling.ContainsKey(TC.SummaryBase.MemberSchema.Template))
            {
                TC.NotificationTPL x = o.Template;
                if (!Equals(x, null))
                {
                    var x2 = ImportReferenceHandling[TC.SummaryBase.MemberSchema.Template];
                    if (Equals(x2, null))
                    {
                        Template_Ref = new TC.Poco.NotificationTPL.ReferenceObject();
                        Template_Ref.Fill(x);
                    }
                    else
                    {
                        Template = new TC.Poco.NotificationTPL();
                        Template.FillEmbedded(x, noid, x2);
                    }
                }
            }
        }

        /// <summary>
        /// Only embedded copies are protected; reference objects are not touched. The import map
        /// wins over the export map. If the key is in the import map with a null value, nothing is
        /// protected even when the export map holds a non-null value for it. The export map is
        /// consulted only when the key is absent from the import map.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Each member is checked separately, so LocationSummary can be protected while
            // Template is left as a plain reference.
            if (ImportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummary))
            {
                if (!Equals(ImportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummary], null))
                {
                    LocationSummary?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummary))
            {
                if (!Equals(ExportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummary], null))
                {
                    LocationSummary?.Protect(dataProtector);
                }
            }

            if (ImportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummaryBlack))
            {
                if (!Equals(ImportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummaryBlack], null))
                {
                    LocationSummaryBlack?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummaryBlack))
            {
                if (!Equals(ExportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummaryBlack], null))
                {
                    LocationSummaryBlack?.Protect(dataProtector);
                }
            }

            if (ImportReferenceHandling.ContainsKey(TC.SummaryBase.MemberSchema.Template))
            {
                if (!Equals(ImportReferenceHandling[TC.SummaryBase.MemberSchema.Template], null))
                {
                    Template?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SummaryBase.MemberSchema.Template))
            {
                if (!Equals(ExportReferenceHandling[TC.SummaryBase.MemberSchema.Template], null))
                {
                    Template?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically with the same key lookups, so the same embedded objects
        /// that were protected are the ones unprotected. If the maps change between the two calls,
        /// different members may be selected.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummary))
            {
                if (!Equals(ImportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummary], null))
                {
                    LocationSummary?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummary))
            {
                if (!Equals(ExportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummary], null))
                {
                    LocationSummary?.Unprotect(dataProtector);
                }
            }

            if (ImportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummaryBlack))
            {
                if (!Equals(ImportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummaryBlack], null))
                {
                    LocationSummaryBlack?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummaryBlack))
            {
                if (!Equals(ExportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummaryBlack], null))
                {
                    LocationSummaryBlack?.Unprotect(dataProtector);
                }
            }

            if (ImportReferenceHandling.ContainsKey(TC.SummaryBase.MemberSchema.Template))
            {
                if (!Equals(ImportReferenceHandling[TC.SummaryBase.MemberSchema.Template], null))
                {
                    Template?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.SummaryBase.MemberSchema.Template))
            {
                if (!Equals(ExportReferenceHandling[TC.SummaryBase.MemberSchema.Template], null))
                {
                    Template?.Unprotect(dataProtector);
                }
            }
        }

        /// <summary>
        /// The Gemini2Poco flags steer FillAutomatically only. They are JsonIgnore, so they are
        /// never serialised, and each defaults to false, meaning every field is copied.
        /// </summary>
        [JsonIgnore]
        protected bool SBDisplayName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBComment_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBColumns_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBSummaryEntry_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBSummaryDetails_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBAllowExternal_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBStartTimes_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBPaused_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets all eight Gemini2Poco flags, so FillAutomatically copies no scalars; location and
        /// Template handling is not affected. To copy only a few fields, call this and then set the
        /// wanted flags back to false.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            SBDisplayName_Gemini2Poco_Ignore = true;
            SBComment_Gemini2Poco_Ignore = true;
            SBColumns_Gemini2Poco_Ignore = true;
            SBSummaryEntry_Gemini2Poco_Ignore = true;
            SBSummaryDetails_Gemini2Poco_Ignore = true;
            SBAllowExternal_Gemini2Poco_Ignore = true;
            SBStartTimes_Gemini2Poco_Ignore = true;
            SBPaused_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// The Poco2Gemini flags steer ExportToGeminiObject only. They default to false, so every
        /// non-null field is written.
        /// </summary>
        [JsonIgnore]
        protected bool SBDisplayName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBComment_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBColumns_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBSummaryEntry_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBSummaryDetails_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBAllowExternal_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBStartTimes_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SBPaused_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets all eight Poco2Gemini flags, so ExportToGeminiObject writes no scalars. Referenced
        /// objects are exported by ExportReferencedObjects, which these flags do not affect.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            SBDisplayName_Poco2Gemini_Ignore = true;
            SBComment_Poco2Gemini_Ignore = true;
            SBColumns_Poco2Gemini_Ignore = true;
            SBSummaryEntry_Poco2Gemini_Ignore = true;
            SBSummaryDetails_Poco2Gemini_Ignore = true;
            SBAllowExternal_Poco2Gemini_Ignore = true;
            SBStartTimes_Poco2Gemini_Ignore = true;
            SBPaused_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// The cast throws if entity is not a TC.SummaryBase. Null strings and unset bools leave
        /// the entity's value in place, so a partially filled object updates only the fields it
        /// carries. A string field cannot be cleared to null through this method.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.SummaryBase sellenorObj = (TC.SummaryBase)entity;
            base.ExportToGeminiObject(sellenorObj);

            if (!SBDisplayName_Poco2Gemini_Ignore)
            {
                if (!Equals(SBDisplayName, null))
                    sellenorObj.SBDisplayName = SBDisplayName;
            }

            if (!SBComment_Poco2Gemini_Ignore)
            {
                if (!Equals(SBComment, null))
                    sellenorObj.SBComment = SBComment;
            }

            if (!SBColumns_Poco2Gemini_Ignore)
            {
                if (!Equals(SBColumns, null))
                    sellenorObj.SBColumns = SBColumns;
            }

            if (!SBSummaryEntry_Poco2Gemini_Ignore)
            {
                if (!Equals(SBSummaryEntry, null))
                    sellenorObj.SBSummaryEntry = SBSummaryEntry;
            }

            if (!SBSummaryDetails_Poco2Gemini_Ignore)
            {
                if (!Equals(SBSummaryDetails, null))
                    sellenorObj.SBSummaryDetails = SBSummaryDetails;
            }

            // Example: SBAllowExternal null keeps the entity's current value; SBAllowExternal
            // false writes false.
            if (!SBAllowExternal_Poco2Gemini_Ignore)
            {
                if (SBAllowExternal.HasValue)
                    sellenorObj.SBAllowExternal = SBAllowExternal.Value;
            }

            if (!SBStartTimes_Poco2Gemini_Ignore)
            {
                // The start times go through ConvertSellenorTimer in both directions (see
                // FillAutomatically). Keep the two calls paired so a round trip gives back the
                // stored form.
                if (!Equals(SBStartTimes, null))
                    sellenorObj.SBStartTimes = PocoEntity.ConvertSellenorTimer(SBStartTimes);
            }

            if (!SBPaused_Poco2Gemini_Ignore)
            {
                if (SBPaused.HasValue)
                    sellenorObj.SBPaused = SBPaused.Value;
            }
        }

        /// <summary>
        /// For each member present in ExportReferenceHandling, the change log entry is recorded
        /// first and the value is then set on the entity. A non-null handling value exports the
        /// embedded object through SetSingleObject; a null one exports the _Ref through
        /// SetSingleReference. If the field the chosen path needs is null, that member is left
        /// unchanged. A missing key skips the member.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.SummaryBase sellenorObj = (TC.SummaryBase)entity;
            base.ExportReferencedObjects(ctx, sellenorObj);

            if (sellenorObj is TC.UserlistSummary userlistSummary)
            {
                if (ExportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummary))
                {
                    var x = ExportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummary];
                    if (!Equals(x, null))
                    {
                        if (!Equals(LocationSummary, null))
                        {
                            // x.LogAsReference is passed on to control how the change log records
                            // the embedded object. IsCreating(userlistSummary) and the handling
                            // object x go to SetSingleObject together with the member key.
                            SetChangeLogObject<TC.Poco.SummaryBase, TC.Poco.LocationSummary>(this, TC.UserlistSummary.MemberSchema.LocationSummary, LocationSummary, x.LogAsReference);
                            SetSingleObject<TC.Poco.LocationSummary, TC.LocationSummary>(ctx, LocationSummary, userlistSummary, TC.UserlistSummary.MemberSchema.LocationSummary, IsCreating(userlistSummary), x);
                        }
                    }
                    else
                    {
                        // Null handling value: only LocationSummary_Ref is read; any embedded
                        // LocationSummary present is ignored on this path.
                        if (!Equals(LocationSummary_Ref, null))
                        {
                            SetChangeLogReference<TC.Poco.SummaryBase, TC.Poco.LocationSummary.ReferenceObject>(this, TC.UserlistSummary.MemberSchema.LocationSummary, LocationSummary_Ref);
                            SetSingleReference<TC.Poco.LocationSummary.ReferenceObject, TC.LocationSummary>(ctx, LocationSummary_Ref, userlistSummary, TC.UserlistSummary.MemberSchema.LocationSummary);
                        }
                    }
                }

                // Same flow as LocationSummary, but under the LocationSummaryBlack key and fields.
                if (ExportReferenceHandling.ContainsKey(TC.UserlistSummary.MemberSchema.LocationSummaryBlack))
                {
                    var x = ExportReferenceHandling[TC.UserlistSummary.MemberSchema.LocationSummaryBlack];
                    if (!Equals(x, null))
                    {
                        if (!Equals(LocationSummaryBlack, null))
                        {
                            SetChangeLogObject<TC.Poco.SummaryBase, TC.Poco.LocationSummary>(this, TC.UserlistSummary.MemberSchema.LocationSummaryBlack, LocationSummaryBlack, x.LogAsReference);
                            SetSingleObject<TC.Poco.LocationSummary, TC.LocationSummary>(ctx, LocationSummaryBlack, userlistSummary, TC.UserlistSummary.MemberSchema.LocationSummaryBlack, IsCreating(userlistSummary), x);
                        }
                    }
                    else
                    {
                        if (!Equals(LocationSummaryBlack_Ref, null))
                        {
                            SetChangeLogReference<TC.Poco.SummaryBase, TC.Poco.LocationSummary.ReferenceObject>(this, TC.UserlistSummary.MemberSchema.LocationSummaryBlack, LocationSummaryBlack_Ref);
                            SetSingleReference<TC.Poco.LocationSummary.ReferenceObject, TC.LocationSummary>(ctx, LocationSummaryBlack_Ref, userlistSummary, TC.UserlistSummary.MemberSchema.LocationSummaryBlack);
                        }
                    }
                }
            }

            // Template is handled for every SummaryBase, not only UserlistSummary, and uses
            // sellenorObj as the owner. Under the constructor's default it takes the reference
            // branch.
            if (ExportReferenceHandling.ContainsKey(TC.SummaryBase.MemberSchema.Template))
            {
                var x = ExportReferenceHandling[TC.SummaryBase.MemberSchema.Template];
                if (!Equals(x, null))
                {
                    if (!Equals(Template, null))
                    {
                        SetChangeLogObject<TC.Poco.SummaryBase, TC.Poco.NotificationTPL>(this, TC.SummaryBase.MemberSchema.Template, Template, x.LogAsReference);
                        SetSingleObject<TC.Poco.NotificationTPL, TC.NotificationTPL>(ctx, Template, sellenorObj, TC.SummaryBase.MemberSchema.Template, IsCreating(sellenorObj), x);
                    }
                }
                else
                {
                    if (!Equals(Template_Ref, null))
                    {
                        SetChangeLogReference<TC.Poco.SummaryBase, TC.Poco.NotificationTPL.ReferenceObject>(this, TC.SummaryBase.MemberSchema.Template, Template_Ref);
                        SetSingleReference<TC.Poco.NotificationTPL.ReferenceObject, TC.NotificationTPL>(ctx, Template_Ref, sellenorObj, TC.SummaryBase.MemberSchema.Template);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the base nested ReferenceObject with new. Its fill adds nothing beyond the cast,
        /// which throws for an entity that is not a TC.SummaryBase, and the base fill.
        /// </summary>
        new public class ReferenceObject : TC.Poco.SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.SummaryBase o = (TC.SummaryBase)e;
                base.FillAutomatically(o);
            }
        }
    }
}
