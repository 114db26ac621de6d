/*
 * Copies a LocItemDetails record between the TC entity and a JSON-serializable object in both
 * directions. It also carries the record's single Item link, either as a full embedded LocItem or
 * as a LocItem.ReferenceObject. FillAutomatically reads the entity into the fields,
 * ExportToGeminiObject writes the plain fields back, and ExportReferencedObjects writes the Item
 * link back through Services. The entry keyed by MemberSchema.Item in ImportReferenceHandling or
 * ExportReferenceHandling decides the link's form: a non-null value means an embedded copy, a null
 * value means a reference, and a missing key means the link is skipped. Separate ignore flags can
 * suppress each plain field in each direction.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace TC.Poco
{
    public class LocItemDetails : SellenorDBEntityTC
    {
        /// <summary>
        /// With NullValueHandling.Ignore, a null field is left out of the serialized JSON instead
        /// of being written as null, and the same holds for every field below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> ProcessingHistory;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BodyExcerpt;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MailHeader;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> ResentHistory;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MailRecipients;

        /// <summary>
        /// Full embedded copy of the linked LocItem. One fill builds either this or Item_Ref, never
        /// both, depending on whether the import entry for Item is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItem Item;
        /// <summary>
        /// Reference form of the same link, built when the import entry for Item exists but is
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItem.ReferenceObject Item_Ref;

        /// <summary>
        /// The cast throws InvalidCastException for any entity other than TC.LocItemDetails. noid
        /// is passed unchanged to the base and to the embedded LocItem.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.LocItemDetails o = (TC.LocItemDetails)e;
            base.FillAutomatically(o, noid);
            // Each plain field is copied unless its Gemini2Poco flag is set. With the flag at its
            // default of false, the entity's value overwrites the field, even when that value is
            // null.
            if (!ProcessingHistory_Gemini2Poco_Ignore){
                ProcessingHistory = PocoEntity.ConvertSellenorWStringArray(o.ProcessingHistory);
            }
            if (!BodyExcerpt_Gemini2Poco_Ignore){
                BodyExcerpt = o.BodyExcerpt;
            }
            if (!MailHeader_Gemini2Poco_Ignore){
                MailHeader = o.MailHeader;
            }
            if (!ResentHistory_Gemini2Poco_Ignore){
                ResentHistory = PocoEntity.ConvertSellenorWStringArray(o.ResentHistory);
            }
            if (!MailRecipients_Gemini2Poco_Ignore){
                MailRecipients = o.MailRecipients;
            }
            // The link is read only when ImportReferenceHandling has an Item key. A null o.Item
            // leaves both Item and Item_Ref as they were.
            if (ImportReferenceHandling.ContainsKey(TC.LocItemDetails.MemberSchema.Item)){
                TC.LocItem x = o.Item;
                if (x != null){
                    ImportInfo importInfo = ImportReferenceHandling[TC.LocItemDetails.MemberSchema.Item];
                    // For example, an entry of Item mapped to null builds Item_Ref from x and
                    // leaves Item untouched. A non-null ImportInfo instead builds an embedded
                    // LocItem and passes that info on to FillEmbedded.
                    if (importInfo == null){
                        Item_Ref = new LocItem.ReferenceObject(); 
                        Item_Ref.Fill(x);
                    }else{  
                        Item = new LocItem();
                        Item.FillEmbedded(x, noid, importInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Only the embedded Item is protected, and only when the deciding entry is non-null. If
        /// the import key exists, its value alone decides, so a null import value blocks protection
        /// even when the export entry is non-null.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.LocItemDetails.MemberSchema.Item)){
                if (ImportReferenceHandling[TC.LocItemDetails.MemberSchema.Item] != null){
                    Item?.Protect(dataProtector);
                }
            }else if (ExportReferenceHandling.ContainsKey(TC.LocItemDetails.MemberSchema.Item)){
                if (ExportReferenceHandling[TC.LocItemDetails.MemberSchema.Item] != null){
                    Item?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Follows the same key precedence and null checks as ProtectAutomatically, but calls
        /// Unprotect on the embedded Item.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.LocItemDetails.MemberSchema.Item)){
                if (ImportReferenceHandling[TC.LocItemDetails.MemberSchema.Item] != null){
                    Item?.Unprotect(dataProtector);
                }
            }else if (ExportReferenceHandling.ContainsKey(TC.LocItemDetails.MemberSchema.Item)){
                if (ExportReferenceHandling[TC.LocItemDetails.MemberSchema.Item] != null){
                    Item?.Unprotect(dataProtector);
                }
            }
        }
     /// <summary>
     /// These flags gate FillAutomatically field by field. JsonIgnore keeps them out of serialized
     /// output.
     /// </summary>
     [JsonIgnore]
     protected bool ProcessingHistory_Gemini2Poco_Ignore { get; set; }

     [JsonIgnore]
     protected bool BodyExcerpt_Gemini2Poco_Ignore { get; set; }

     [JsonIgnore]
     protected bool MailHeader_Gemini2Poco_Ignore { get; set; }

     [JsonIgnore]
     protected bool ResentHistory_Gemini2Poco_Ignore { get; set; }

     [JsonIgnore]
     protected bool MailRecipients_Gemini2Poco_Ignore { get; set; }

     /// <summary>
     /// Stops every plain-field copy in FillAutomatically at once. The Item link is not governed by
     /// these flags and still follows ImportReferenceHandling.
     /// </summary>
     protected void DeactivateAllGemini2Poco()
     {
      ProcessingHistory_Gemini2Poco_Ignore = true;
      BodyExcerpt_Gemini2Poco_Ignore = true;
      MailHeader_Gemini2Poco_Ignore = true;
      ResentHistory_Gemini2Poco_Ignore = true;
      MailRecipients_Gemini2Poco_Ignore = true;
     }
     /// <summary>
     /// These flags gate ExportToGeminiObject field by field, in the same way.
     /// </summary>
     [JsonIgnore]
     protected bool ProcessingHistory_Poco2Gemini_Ignore { get; set; }

     [JsonIgnore]
     protected bool BodyExcerpt_Poco2Gemini_Ignore { get; set; }

     [JsonIgnore]
     protected bool MailHeader_Poco2Gemini_Ignore { get; set; }

     [JsonIgnore]
     protected bool ResentHistory_Poco2Gemini_Ignore { get; set; }

     [JsonIgnore]
     protected bool MailRecipients_Poco2Gemini_Ignore { get; set; }

     /// <summary>
     /// ExportReferencedObjects reads none of these flags, so the Item link is still exported.
     /// </summary>
     protected void DeactivateAllPoco2Gemini()
     {
      ProcessingHistory_Poco2Gemini_Ignore = true;
      BodyExcerpt_Poco2Gemini_Ignore = true;
      MailHeader_Poco2Gemini_Ignore = true;
      ResentHistory_Poco2Gemini_Ignore = true;
      MailRecipients_Poco2Gemini_Ignore = true;
     }

        /// <summary>
        /// Base members are written first. A null field leaves the entity's value unchanged, so a
        /// null BodyExcerpt cannot clear an excerpt the entity already has.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.LocItemDetails e = (TC.LocItemDetails)entity;
            base.ExportToGeminiObject(e);

            if (!ProcessingHistory_Poco2Gemini_Ignore)
            {
                if (ProcessingHistory != null)  { e.ProcessingHistory = PocoEntity.ConvertSellenorWStringArray(ProcessingHistory); };
            }

            if (!BodyExcerpt_Poco2Gemini_Ignore)
            {
                if (BodyExcerpt != null)  { e.BodyExcerpt = BodyExcerpt; };
            }

            if (!MailHeader_Poco2Gemini_Ignore)
            {
                if (MailHeader != null)  { e.MailHeader = MailHeader; };
            }

            if (!ResentHistory_Poco2Gemini_Ignore)
            {
                if (ResentHistory != null)  { e.ResentHistory = PocoEntity.ConvertSellenorWStringArray(ResentHistory); };
            }

            if (!MailRecipients_Poco2Gemini_Ignore)
            {
                if (MailRecipients != null)  { e.MailRecipients = MailRecipients; };
            }

        }

        /// <summary>
        /// In both branches the change-log call on Services comes before the call that sets the
        /// link on e.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.LocItemDetails e = (TC.LocItemDetails)entity;
            base.ExportReferencedObjects(ctx, e);
            if (ExportReferenceHandling.ContainsKey(TC.LocItemDetails.MemberSchema.Item))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.LocItemDetails.MemberSchema.Item];
                // A non-null ExportInfo exports the embedded Item, passing IsCreating(e) and the
                // info. If Item is null in that case, nothing is written, even when Item_Ref is
                // set. Item_Ref is used only when the ExportInfo itself is null.
                if (exportInfo != null)
                {
                    if (Item != null)
                    {
                        Services.SetChangeLogObject<LocItemDetails, LocItem>(this, TC.LocItemDetails.MemberSchema.Item, Item, exportInfo.LogAsReference);
                        Services.SetSingleObject<LocItem, TC.LocItem>(ctx, Item, e,
                            TC.LocItemDetails.MemberSchema.Item,
                            IsCreating(e), exportInfo
                        );
                    }
                }
                else if (Item_Ref != null)
                {
                    Services.SetChangeLogReference<LocItemDetails, LocItem.ReferenceObject>(this, TC.LocItemDetails.MemberSchema.Item, Item_Ref);
                    Services.SetSingleReference<LocItem.ReferenceObject, TC.LocItem>(ctx, Item_Ref, e,
                        TC.LocItemDetails.MemberSchema.Item
                    );
                }
            }
        }
    
        /// <summary>
        /// Reference form of LocItemDetails, with no members beyond those the base ReferenceObject
        /// fills.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.LocItemDetails o = (TC.LocItemDetails)e;
                base.FillAutomatically(o);
            }
        }

    }
}
