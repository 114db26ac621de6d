/*
 * Copies a set of scalar fields and an attachment list between a DBSchema.DLPBaseline entity and
 * this JSON-serializable POCO, in both directions. FillAutomatically reads the entity into the
 * POCO, skipping any field whose Gemini2Poco ignore flag is set, and ExportToGeminiObject writes
 * back every field whose Poco2Gemini flag is clear and whose value is non-null. Attachments do not
 * follow the scalar flags: ImportReferenceHandling decides on import whether they arrive as full
 * embedded objects or as reference objects, and ExportReferenceHandling decides how
 * ExportReferencedObjects writes them back through a SellenorDBContext. ProtectAutomatically and
 * UnprotectAutomatically only pass the data protector down to embedded attachments.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
namespace DBSchema.Poco
{
        /// <summary>
        /// Every scalar member is nullable, so "not set" stays distinct from zero. That distinction
        /// matters because ExportToGeminiObject writes only non-null values.
        /// </summary>
        public class DLPBaseline : SellenorDBEntity
    {
        /// <summary>
        /// With NullValueHandling.Ignore, Json.NET leaves a null member out of the JSON it writes
        /// and ignores a null it reads. The same applies to every member below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String CollectConfigID;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreationDate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String Sender;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String Report;

        /// <summary>
        /// A null value is never exported, so it cannot clear the matching entity value. A value
        /// that is set, even 0, is written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MailsPerDay;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MailSizeMean;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MailSizePerDay;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MailSizeMin;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MailSizeMax;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? BodySizeMean;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? BodySizePerDay;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? BodySizeMin;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? BodySizeMax;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RecipientCountMean;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RecipientCountPerDay;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RecipientCountMin;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RecipientCountMax;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? AttachmentCountMean;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? AttachmentCountPerDay;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? AttachmentCountMin;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? AttachmentCountMax;

        /// <summary>
        /// FillAutomatically fills this list only when ImportReferenceHandling has a non-null hint
        /// for Attachments. Each item is then a full embedded copy that ExportReferencedObjects can
        /// write back when the export hint is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPBaselineAtta> Attachments;

        /// <summary>
        /// Filled instead of Attachments when the import hint is null; each entry only identifies
        /// an attachment. On import at most one of the two lists is created, and both keep their
        /// prior values when the key is absent or the entity has no attachments.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DLPBaselineAtta.ReferenceObject> Attachments_Ref;

        #region Gemini <=> POCO

        /// <summary>
        /// Adds no fields of its own; the override only narrows the entity to DBSchema.DLPBaseline
        /// before delegating to the base reference filler.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                // A direct cast, so passing an entity of another type throws InvalidCastException
                // instead of producing an empty reference.
                var obj = (DBSchema.DLPBaseline)e;
                base.FillAutomatically(obj);
            }
        }

        /// <summary>
        /// Base members are filled first, then each scalar is copied unless its Gemini2Poco flag is
        /// set. An ignored field keeps whatever value the POCO already held. The noid argument is
        /// not used by the scalars; it is passed to the base and to embedded attachments.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            var obj = (DBSchema.DLPBaseline)e;
            base.FillAutomatically(obj, noid);

            // The ignore flags default to false, so every field is copied unless a subclass sets
            // its flag (or calls DeactivateAllGemini2Poco) before this runs.
            if (!CollectConfigID_Gemini2Poco_Ignore)
            {
                CollectConfigID = obj.CollectConfigID;
            }
            if (!CreationDate_Gemini2Poco_Ignore)
            {
                // Dates are converted through PocoEntity.ConvertSellenorDateTime, the same helper used
                // on export.
                CreationDate = PocoEntity.ConvertSellenorDateTime(obj.CreationDate);
            }
            if (!Sender_Gemini2Poco_Ignore)
            {
                Sender = obj.Sender;
            }
            if (!Report_Gemini2Poco_Ignore)
            {
                Report = obj.Report;
            }
            if (!MailsPerDay_Gemini2Poco_Ignore)
            {
                MailsPerDay = obj.MailsPerDay;
            }
            if (!MailSizeMean_Gemini2Poco_Ignore)
            {
                MailSizeMean = obj.MailSizeMean;
            }
            if (!MailSizePerDay_Gemini2Poco_Ignore)
            {
                MailSizePerDay = obj.MailSizePerDay;
            }
            if (!MailSizeMin_Gemini2Poco_Ignore)
            {
                MailSizeMin = obj.MailSizeMin;
            }
            if (!MailSizeMax_Gemini2Poco_Ignore)
            {
                MailSizeMax = obj.MailSizeMax;
            }
            if (!BodySizeMean_Gemini2Poco_Ignore)
            {
                BodySizeMean = obj.BodySizeMean;
            }
            if (!BodySizePerDay_Gemini2Poco_Ignore)
            {
                BodySizePerDay = obj.BodySizePerDay;
            }
            if (!BodySizeMin_Gemini2Poco_Ignore)
            {
                BodySizeMin = obj.BodySizeMin;
            }
            if (!BodySizeMax_Gemini2Poco_Ignore)
            {
                BodySizeMax = obj.BodySizeMax;
            }
            if (!RecipientCountMean_Gemini2Poco_Ignore)
            {
                RecipientCountMean = obj.RecipientCountMean;
            }
            if (!RecipientCountPerDay_Gemini2Poco_Ignore)
            {
                RecipientCountPerDay = obj.RecipientCountPerDay;
            }
            if (!RecipientCountMin_Gemini2Poco_Ignore)
            {
                RecipientCountMin = obj.RecipientCountMin;
            }
            if (!RecipientCountMax_Gemini2Poco_Ignore)
            {
                RecipientCountMax = obj.RecipientCountMax;
            }
            if (!AttachmentCountMean_Gemini2Poco_Ignore)
            {
                AttachmentCountMean = obj.AttachmentCountMean;
            }
            if (!AttachmentCountPerDay_Gemini2Poco_Ignore)
            {
                AttachmentCountPerDay = obj.AttachmentCountPerDay;
            }
            if (!AttachmentCountMin_Gemini2Poco_Ignore)
            {
                AttachmentCountMin = obj.AttachmentCountMin;
            }
            if (!AttachmentCountMax_Gemini2Poco_Ignore)
            {
                AttachmentCountMax = obj.AttachmentCountMax;
            }
            // Without an entry for Attachments, the attachment lists are not touched at all on
            // import, whatever the entity holds.
            if (ImportReferenceHandling.ContainsKey(DBSchema.DLPBaseline.MemberSchema.Attachments))
            {
                var hint = ImportReferenceHandling[DBSchema.DLPBaseline.MemberSchema.Attachments];
                SellenorDBCollection<DBSchema.DLPBaselineAtta> list = obj.Attachments;
                // An empty collection creates neither list, so a fresh POCO ends with both
                // Attachments and Attachments_Ref null rather than an empty list.
                if (list.Count > 0)
                {
                    // A null hint means references only. For example, an entity with 3 attachments
                    // yields an Attachments_Ref of 3 ReferenceObjects, while Attachments keeps its
                    // previous value.
                    if (hint == null)
                    {
                        Attachments_Ref = new List<DLPBaselineAtta.ReferenceObject>();
                        foreach (DBSchema.DLPBaselineAtta i in list)
                        {
                            DLPBaselineAtta.ReferenceObject item = new DLPBaselineAtta.ReferenceObject();
                            item.Fill(i);
                            Attachments_Ref.Add(item);
                        }
                    }
                    else
                    {
                        // A non-null hint builds full copies. FillEmbedded receives the same noid
                        // and hint, so nested members of each attachment follow the same import
                        // rules.
                        Attachments = new List<DLPBaselineAtta>();
                        foreach (DBSchema.DLPBaselineAtta i in list)
                        {
                            DLPBaselineAtta item = new DLPBaselineAtta();
                            item.FillEmbedded(i, noid, hint);
                            Attachments.Add(item);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Only embedded Attachments are protected; the scalar fields are not handled here. If
        /// Attachments has an import entry, that entry alone decides: a null hint protects nothing,
        /// even when the export hint is non-null. Without an import entry, a non-null export hint
        /// decides instead.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (Attachments != null)
            {
                if (ImportReferenceHandling.ContainsKey(DBSchema.DLPBaseline.MemberSchema.Attachments))
                {
                    if (ImportReferenceHandling[DBSchema.DLPBaseline.MemberSchema.Attachments] != null)
                    {
                        foreach (DLPBaselineAtta e in Attachments)
                        {
                            // Null entries in the list are skipped rather than failing the whole
                            // pass.
                            if (e == null)
                            {
                                continue;
                            }
                            e.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                // Reached only when ImportReferenceHandling has no entry for Attachments, as on a
                // POCO that was built for export instead of read from an entity.
                if (ExportReferenceHandling.ContainsKey(DBSchema.DLPBaseline.MemberSchema.Attachments) && ExportReferenceHandling[DBSchema.DLPBaseline.MemberSchema.Attachments] != null)
                {
                    foreach (DLPBaselineAtta e in Attachments)
                    {
                        if (e == null)
                        {
                            continue;
                        }
                        e.Protect(dataProtector);
                    }
                }
            }
            }

        }

        /// <summary>
        /// Mirrors ProtectAutomatically branch for branch, so items protected under a given hint
        /// setup are unprotected under the same one. Changing the conditions in one method without
        /// the other would leave attachments protected or double-unprotected.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (Attachments != null)
            {
                // Same precedence as in ProtectAutomatically: an import entry, even with a null
                // hint, prevents the export-hint fallback.
                if (ImportReferenceHandling.ContainsKey(DBSchema.DLPBaseline.MemberSchema.Attachments))
                {
                    if (ImportReferenceHandling[DBSchema.DLPBaseline.MemberSchema.Attachments] != null)
                    {
                        foreach (DLPBaselineAtta e in Attachments)
                        {
                            if (e == null)
                            {
                                continue;
                            }
                            e.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                // Runs only without an import entry; the export hint must be present and non-null.
                if (ExportReferenceHandling.ContainsKey(DBSchema.DLPBaseline.MemberSchema.Attachments) && ExportReferenceHandling[DBSchema.DLPBaseline.MemberSchema.Attachments] != null)
                {
                    foreach (DLPBaselineAtta e in Attachments)
                    {
                        if (e == null)
                        {
                            continue;
                        }
                        e.Unprotect(dataProtector);
                    }
                }
            }
            }
        }

        /// <summary>
        /// Gemini2Poco flags are excluded from JSON and are protected, so only the class itself or
        /// a subclass can switch off the import of a field.
        /// </summary>
        [JsonIgnore]
        protected bool CollectConfigID_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool CreationDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Sender_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Report_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailsPerDay_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailSizeMean_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailSizePerDay_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailSizeMin_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailSizeMax_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodySizeMean_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodySizePerDay_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodySizeMin_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodySizeMax_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool RecipientCountMean_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool RecipientCountPerDay_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool RecipientCountMin_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool RecipientCountMax_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool AttachmentCountMean_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool AttachmentCountPerDay_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool AttachmentCountMin_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool AttachmentCountMax_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Switches off the import of all 21 scalar fields at once; Attachments are not affected,
        /// since ImportReferenceHandling governs them. To keep a few fields, call this first and
        /// then set the wanted flags back to false before FillAutomatically runs.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            CollectConfigID_Gemini2Poco_Ignore = true;
            CreationDate_Gemini2Poco_Ignore = true;
            Sender_Gemini2Poco_Ignore = true;
            Report_Gemini2Poco_Ignore = true;
            MailsPerDay_Gemini2Poco_Ignore = true;
            MailSizeMean_Gemini2Poco_Ignore = true;
            MailSizePerDay_Gemini2Poco_Ignore = true;
            MailSizeMin_Gemini2Poco_Ignore = true;
            MailSizeMax_Gemini2Poco_Ignore = true;
            BodySizeMean_Gemini2Poco_Ignore = true;
            BodySizePerDay_Gemini2Poco_Ignore = true;
            BodySizeMin_Gemini2Poco_Ignore = true;
            BodySizeMax_Gemini2Poco_Ignore = true;
            RecipientCountMean_Gemini2Poco_Ignore = true;
            RecipientCountPerDay_Gemini2Poco_Ignore = true;
            RecipientCountMin_Gemini2Poco_Ignore = true;
            RecipientCountMax_Gemini2Poco_Ignore = true;
            AttachmentCountMean_Gemini2Poco_Ignore = true;
            AttachmentCountPerDay_Gemini2Poco_Ignore = true;
            AttachmentCountMin_Gemini2Poco_Ignore = true;
            AttachmentCountMax_Gemini2Poco_Ignore = true;
        }

        #endregion

        #region POCO => Gemini

        /// <summary>
        /// Poco2Gemini flags work like the import flags but gate ExportToGeminiObject. Like those,
        /// they are excluded from JSON and settable only by this class or a subclass.
        /// </summary>
        [JsonIgnore]
        protected bool CollectConfigID_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool CreationDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Sender_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Report_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailsPerDay_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailSizeMean_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailSizePerDay_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailSizeMin_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MailSizeMax_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodySizeMean_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodySizePerDay_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodySizeMin_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodySizeMax_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool RecipientCountMean_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool RecipientCountPerDay_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool RecipientCountMin_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool RecipientCountMax_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool AttachmentCountMean_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool AttachmentCountPerDay_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool AttachmentCountMin_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool AttachmentCountMax_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Switches off the export of all 21 scalar fields; attachment export in
        /// ExportReferencedObjects is unaffected and still follows ExportReferenceHandling.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            CollectConfigID_Poco2Gemini_Ignore = true;
            CreationDate_Poco2Gemini_Ignore = true;
            Sender_Poco2Gemini_Ignore = true;
            Report_Poco2Gemini_Ignore = true;
            MailsPerDay_Poco2Gemini_Ignore = true;
            MailSizeMean_Poco2Gemini_Ignore = true;
            MailSizePerDay_Poco2Gemini_Ignore = true;
            MailSizeMin_Poco2Gemini_Ignore = true;
            MailSizeMax_Poco2Gemini_Ignore = true;
            BodySizeMean_Poco2Gemini_Ignore = true;
            BodySizePerDay_Poco2Gemini_Ignore = true;
            BodySizeMin_Poco2Gemini_Ignore = true;
            BodySizeMax_Poco2Gemini_Ignore = true;
            RecipientCountMean_Poco2Gemini_Ignore = true;
            RecipientCountPerDay_Poco2Gemini_Ignore = true;
            RecipientCountMin_Poco2Gemini_Ignore = true;
            RecipientCountMax_Poco2Gemini_Ignore = true;
            AttachmentCountMean_Poco2Gemini_Ignore = true;
            AttachmentCountPerDay_Poco2Gemini_Ignore = true;
            AttachmentCountMin_Poco2Gemini_Ignore = true;
            AttachmentCountMax_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// The base export runs first, then each scalar is written only when its flag is clear and
        /// it holds a value. For example, with MailsPerDay null and the entity holding 40, the
        /// entity keeps 40. Attachments are not written here; ExportReferencedObjects handles them
        /// with a context.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // Throws InvalidCastException if the entity is not a DBSchema.DLPBaseline.
            var obj = (DBSchema.DLPBaseline)entity;
            base.ExportToGeminiObject(obj);

            // String fields use a null check and value fields use HasValue, but the rule is the
            // same: an unset POCO field leaves the entity field as it was.
            if (!CollectConfigID_Poco2Gemini_Ignore && CollectConfigID != null)
            {
                obj.CollectConfigID = CollectConfigID;
            }
            // CreationDate goes through PocoEntity.ConvertSellenorDateTime in both directions, so the
            // entity's date type and the POCO's DateTime stay in step.
            if (!CreationDate_Poco2Gemini_Ignore && CreationDate.HasValue)
            {
                obj.CreationDate = PocoEntity.ConvertSellenorDateTime(CreationDate.Value);
            }
            if (!Sender_Poco2Gemini_Ignore && Sender != null)
            {
                obj.Sender = Sender;
            }
            if (!Report_Poco2Gemini_Ignore && Report != null)
            {
                obj.Report = Report;
            }
            // Value fields are unwrapped with .Value only after HasValue confirms a value, so the
            // assignment cannot throw.
            if (!MailsPerDay_Poco2Gemini_Ignore && MailsPerDay.HasValue)
            {
                obj.MailsPerDay = MailsPerDay.Value;
            }
            if (!MailSizeMean_Poco2Gemini_Ignore && MailSizeMean.HasValue)
            {
                obj.MailSizeMean = MailSizeMean.Value;
            }
            if (!MailSizePerDay_Poco2Gemini_Ignore && MailSizePerDay.HasValue)
            {
                obj.MailSizePerDay = MailSizePerDay.Value;
            }
            if (!MailSizeMin_Poco2Gemini_Ignore && MailSizeMin.HasValue)
            {
                obj.MailSizeMin = MailSizeMin.Value;
            }
            if (!MailSizeMax_Poco2Gemini_Ignore && MailSizeMax.HasValue)
            {
                obj.MailSizeMax = MailSizeMax.Value;
            }
            if (!BodySizeMean_Poco2Gemini_Ignore && BodySizeMean.HasValue)
            {
                obj.BodySizeMean = BodySizeMean.Value;
            }
            if (!BodySizePerDay_Poco2Gemini_Ignore && BodySizePerDay.HasValue)
            {
                obj.BodySizePerDay = BodySizePerDay.Value;
            }
            if (!BodySizeMin_Poco2Gemini_Ignore && BodySizeMin.HasValue)
            {
                obj.BodySizeMin = BodySizeMin.Value;
            }
            if (!BodySizeMax_Poco2Gemini_Ignore && BodySizeMax.HasValue)
            {
                obj.BodySizeMax = BodySizeMax.Value;
            }
            if (!RecipientCountMean_Poco2Gemini_Ignore && RecipientCountMean.HasValue)
            {
                obj.RecipientCountMean = RecipientCountMean.Value;
            }
            if (!RecipientCountPerDay_Poco2Gemini_Ignore && RecipientCountPerDay.HasValue)
            {
                obj.RecipientCountPerDay = RecipientCountPerDay.Value;
            }
            if (!RecipientCountMin_Poco2Gemini_Ignore && RecipientCountMin.HasValue)
            {
                obj.RecipientCountMin = RecipientCountMin.Value;
            }
            if (!RecipientCountMax_Poco2Gemini_Ignore && RecipientCountMax.HasValue)
            {
                obj.RecipientCountMax = RecipientCountMax.Value;
            }
            if (!AttachmentCountMean_Poco2Gemini_Ignore && AttachmentCountMean.HasValue)
            {
                obj.AttachmentCountMean = AttachmentCountMean.Value;
            }
            if (!AttachmentCountPerDay_Poco2Gemini_Ignore && AttachmentCountPerDay.HasValue)
            {
                obj.AttachmentCountPerDay = AttachmentCountPerDay.Value;
            }
            if (!AttachmentCountMin_Poco2Gemini_Ignore && AttachmentCountMin.HasValue)
            {
                obj.AttachmentCountMin = AttachmentCountMin.Value;
            }
            if (!AttachmentCountMax_Poco2Gemini_Ignore && AttachmentCountMax.HasValue)
            {
                obj.AttachmentCountMax = AttachmentCountMax.Value;
            }
        }

        /// <summary>
        /// Writes Attachments back onto the entity after the base handles its own references.
        /// Nothing happens unless ExportReferenceHandling has an entry for Attachments.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var obj = (DBSchema.DLPBaseline) entity;
            base.ExportReferencedObjects(ctx, obj);

            if (ExportReferenceHandling.ContainsKey(DBSchema.DLPBaseline.MemberSchema.Attachments))
            {
                var hint = ExportReferenceHandling[DBSchema.DLPBaseline.MemberSchema.Attachments];
                // A non-null hint exports the embedded Attachments list. In that case
                // Attachments_Ref is not consulted even when Attachments is null, because the
                // else-if is tied to the hint check.
                if (hint != null)
                {
                    if (Attachments != null)
                    {
                        // The change-log entry is recorded before the objects are set.
                        // hint.LogAsReference controls how the change log records the list.
                        Services.SetChangeLogObject(this, DBSchema.DLPBaseline.MemberSchema.Attachments, Attachments, hint.LogAsReference);
                        // IsCreating(obj) tells SetMultiObject whether the owning entity is new;
                        // the hint is passed so each attachment is exported under the same rules.
                        Services.SetMultiObject<DLPBaselineAtta, DBSchema.DLPBaselineAtta>(ctx, Attachments, obj, DBSchema.DLPBaseline.MemberSchema.Attachments, IsCreating(obj), hint);
                    }

                }
                else if (Attachments_Ref != null)
                {
                    // A null hint exports only the references in Attachments_Ref, logging them
                    // first. If Attachments_Ref is null as well, the entity's attachments are left
                    // unchanged.
                    Services.SetChangeLogReference(this, DBSchema.DLPBaseline.MemberSchema.Attachments, Attachments_Ref);
                    Services.SetMultiReference<DLPBaselineAtta.ReferenceObject, DBSchema.DLPBaselineAtta>(ctx, Attachments_Ref, obj, DBSchema.DLPBaseline.MemberSchema.Attachments);
                }

            };
        }

        #endregion
    }
}
