/*
 * Maps a resend record between the TC.LocItemResend database entity and this JSON-serializable
 * object, in both directions. Two scalar fields are copied field by field, and each direction has
 * its own ignore flag per field. The related Item travels in one of two shapes: as a full embedded
 * LocItem, or as a lightweight LocItem.ReferenceObject in Item_Ref. Which shape is used depends on
 * whether the ImportReferenceHandling or ExportReferenceHandling entry for Item holds null or an
 * info object. Protect and Unprotect touch Item only when it travels embedded.
 */
using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public partial class LocItemResend : SellenorDBEntityTC
    {
        /// <summary>
        /// Id des Empfängers
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string RecipientId;

        /// <summary>
        /// Letzte Anfrage
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastRequestDate;

        /// <summary>
        /// Eintrag in der Mailqueue
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItem Item;

        /// <summary>
        /// Eintrag in der Mailqueue
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItem.ReferenceObject Item_Ref;

        /// <summary>
        /// The entity must be a TC.LocItemResend, or the cast throws InvalidCastException. The base
        /// fill runs first so that inherited members are set before this type's own. Scalars are
        /// copied even when null, so an existing value is overwritten by a null from the entity.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.LocItemResend t = (TC.LocItemResend)e;
            base.FillAutomatically(t, noid);
            if (!RecipientId_Gemini2Poco_Ignore) RecipientId = t.RecipientId;
            if (!LastRequestDate_Gemini2Poco_Ignore) LastRequestDate = PocoEntity.ConvertSellenorDateTime(t.LastRequestDate);
            // When Item has no entry in ImportReferenceHandling, neither Item nor Item_Ref is
            // touched and both keep any earlier value.
            if (ImportReferenceHandling.ContainsKey(TC.LocItemResend.MemberSchema.Item))
            {
                TC.LocItem o = t.Item;
                // A null related item on the entity leaves Item and Item_Ref unchanged rather than
                // clearing them.
                if (o != null)
                {
                    ImportInfo i = ImportReferenceHandling[TC.LocItemResend.MemberSchema.Item];
#pragma warning disable S2583 // Conditionally executed code should be reachable
                    // A registered key whose ImportInfo is null asks for a reference only, so just
                    // Item_Ref is filled and Item stays as it was.
                    if (i == null)
                    {
                        Item_Ref = new LocItem.ReferenceObject();
                        Item_Ref.Fill(o);
                    }
#pragma warning restore S2583 // Conditionally executed code should be reachable
                    else
                    {
                        // A non-null ImportInfo asks for the full object, so noid and the info are
                        // passed on to the embedded fill.
                        Item = new LocItem();
                        Item.FillEmbedded(o, noid, i);
                    }
                }
            }
        }

        /// <summary>
        /// Item is protected only when it travels embedded: an import entry with non-null info, or,
        /// when there is no import entry, an export entry with non-null info. An import entry
        /// holding null stops the check there, so the export entry is never consulted in that case.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.LocItemResend.MemberSchema.Item))
            {
                if (ImportReferenceHandling[TC.LocItemResend.MemberSchema.Item] != null)
                {
                    Item?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.LocItemResend.MemberSchema.Item) && ExportReferenceHandling[TC.LocItemResend.MemberSchema.Item] != null)
            {
                Item?.Protect(dataProtector);
            }
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.LocItemResend.MemberSchema.Item))
            {
                if (ImportReferenceHandling[TC.LocItemResend.MemberSchema.Item] != null)
                {
                    Item?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.LocItemResend.MemberSchema.Item) && ExportReferenceHandling[TC.LocItemResend.MemberSchema.Item] != null)
            {
                Item?.Unprotect(dataProtector);
            }
        }

        /// <summary>
        /// These flags default to false, so every field is copied from the entity until something
        /// sets its flag.
        /// </summary>
        [JsonIgnore]
        protected bool RecipientId_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastRequestDate_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// After this call FillAutomatically copies no scalar of this type, but it still handles
        /// the base members and Item.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            RecipientId_Gemini2Poco_Ignore = true;
            LastRequestDate_Gemini2Poco_Ignore = true;
        }

        [JsonIgnore]
        protected bool RecipientId_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastRequestDate_Poco2Gemini_Ignore { get; set; }

        protected void DeactivateAllPoco2Gemini()
        {
            RecipientId_Poco2Gemini_Ignore = true;
            LastRequestDate_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Unlike the import direction, null or empty values are skipped here, so the entity keeps
        /// its current RecipientId or LastRequestDate instead of being cleared.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.LocItemResend t = (TC.LocItemResend)entity;
            base.ExportToGeminiObject(t);
            if (!RecipientId_Poco2Gemini_Ignore && RecipientId != null) t.RecipientId = RecipientId;
            if (!LastRequestDate_Poco2Gemini_Ignore && LastRequestDate.HasValue) t.LastRequestDate = PocoEntity.ConvertSellenorDateTime(LastRequestDate.Value);
        }

        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.LocItemResend t = (TC.LocItemResend)entity;
            base.ExportReferencedObjects(ctx, t);
            if (ExportReferenceHandling.ContainsKey(TC.LocItemResend.MemberSchema.Item))
            {
                // A non-null ExportInfo means Item is written as a full object; a null one means
                // only Item_Ref is written as a reference.
                ExportInfo e = ExportReferenceHandling[TC.LocItemResend.MemberSchema.Item];
                if (e != null)
                {
                    if (Item != null)
                    {
                        // The change-log entry is recorded before the object is set on the entity,
                        // and e.LogAsReference decides how it is logged.
                        Services.SetChangeLogObject<LocItemResend, LocItem>(this, TC.LocItemResend.MemberSchema.Item, Item, e.LogAsReference);
                        Services.SetSingleObject<LocItem, TC.LocItem>(ctx, Item, t, TC.LocItemResend.MemberSchema.Item, IsCreating(t), e);
                    }
                }
                else
                {
                    // In reference mode, Item is ignored even if it is set; only Item_Ref is
                    // exported.
                    if (Item_Ref != null)
                    {
                        Services.SetChangeLogReference<LocItemResend, LocItem.ReferenceObject>(this, TC.LocItemResend.MemberSchema.Item, Item_Ref);
                        Services.SetSingleReference<LocItem.ReferenceObject, TC.LocItem>(ctx, Item_Ref, t, TC.LocItemResend.MemberSchema.Item);
                    }
                }
            }
        }

        /// <summary>
        /// Copies nothing beyond the base reference data, so a reference to a resend record carries
        /// no RecipientId or date.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.LocItemResend t = (TC.LocItemResend)e;
                base.FillAutomatically(t);
            }

        }
    }
}
