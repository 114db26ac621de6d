/*
 * Copies a LocItemEwsInfo record, made of a Data string and one Item link, between the TC entity
 * and a JSON-serializable object. FillAutomatically reads the entity, ExportToGeminiObject writes
 * Data back, and ExportReferencedObjects writes the link through Services. The link is embedded as
 * a full LocItem when the matching ImportReferenceHandling or ExportReferenceHandling entry is
 * non-null. It is carried as a LocItem.ReferenceObject when that entry is null, and skipped when
 * there is no entry.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

namespace TC.Poco
{
    public class LocItemEwsInfo : SellenorDBEntityTC
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Data;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItem Item;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocItem.ReferenceObject Item_Ref;

        /// <summary>
        /// The cast throws for any entity other than TC.LocItemEwsInfo. Base members are filled
        /// before Data and the link.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.LocItemEwsInfo o = (TC.LocItemEwsInfo)e;
            base.FillAutomatically(o, noid);
            if (!Data_Gemini2Poco_Ignore){
                Data = o.Data;
            }
            // If the key exists but o.Item is null, neither Item nor Item_Ref is touched.
            // Otherwise a null ImportInfo builds Item_Ref, and a non-null one builds an embedded
            // Item.
            if (ImportReferenceHandling.ContainsKey(TC.LocItemEwsInfo.MemberSchema.Item)){
                TC.LocItem x = o.Item;
                if (x != null){
                    ImportInfo importInfo = ImportReferenceHandling[TC.LocItemEwsInfo.MemberSchema.Item];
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
        /// Only the embedded Item is protected. When the Item key exists in ImportReferenceHandling
        /// its value alone decides, and ExportReferenceHandling is checked only if that key is
        /// absent.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.LocItemEwsInfo.MemberSchema.Item)){
                if (ImportReferenceHandling[TC.LocItemEwsInfo.MemberSchema.Item] != null){
                    Item?.Protect(dataProtector);
                }
            }else if (ExportReferenceHandling.ContainsKey(TC.LocItemEwsInfo.MemberSchema.Item)){
                if (ExportReferenceHandling[TC.LocItemEwsInfo.MemberSchema.Item] != null){
                    Item?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Uses the same precedence as ProtectAutomatically, calling Unprotect instead.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.LocItemEwsInfo.MemberSchema.Item)){
                if (ImportReferenceHandling[TC.LocItemEwsInfo.MemberSchema.Item] != null){
                    Item?.Unprotect(dataProtector);
                }
            }else if (ExportReferenceHandling.ContainsKey(TC.LocItemEwsInfo.MemberSchema.Item)){
                if (ExportReferenceHandling[TC.LocItemEwsInfo.MemberSchema.Item] != null){
                    Item?.Unprotect(dataProtector);
                }
            }
        }
     [JsonIgnore]
     protected bool Data_Gemini2Poco_Ignore { get; set; }

     /// <summary>
     /// Data is the only plain field, so after this FillAutomatically copies none. The Item link
     /// still follows ImportReferenceHandling.
     /// </summary>
     protected void DeactivateAllGemini2Poco()
     {
      Data_Gemini2Poco_Ignore = true;
     }
     [JsonIgnore]
     protected bool Data_Poco2Gemini_Ignore { get; set; }

     /// <summary>
     /// Stops ExportToGeminiObject from writing Data. ExportReferencedObjects does not read this
     /// flag.
     /// </summary>
     protected void DeactivateAllPoco2Gemini()
     {
      Data_Poco2Gemini_Ignore = true;
     }

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.LocItemEwsInfo e = (TC.LocItemEwsInfo)entity;
            base.ExportToGeminiObject(e);

            if (!Data_Poco2Gemini_Ignore)
            {
                // A null Data keeps the entity's existing value instead of clearing it.
                if (Data != null)  { e.Data = Data; };
            }

        }

        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.LocItemEwsInfo e = (TC.LocItemEwsInfo)entity;
            base.ExportReferencedObjects(ctx, e);
            if (ExportReferenceHandling.ContainsKey(TC.LocItemEwsInfo.MemberSchema.Item))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.LocItemEwsInfo.MemberSchema.Item];
                // With a non-null ExportInfo and a null Item, nothing is written. Item_Ref is used
                // only when the ExportInfo itself is null.
                if (exportInfo != null)
                {
                    if (Item != null)
                    {
                        Services.SetChangeLogObject<LocItemEwsInfo, LocItem>(this, TC.LocItemEwsInfo.MemberSchema.Item, Item, exportInfo.LogAsReference);
                        Services.SetSingleObject<LocItem, TC.LocItem>(ctx, Item, e,
                            TC.LocItemEwsInfo.MemberSchema.Item,
                            IsCreating(e), exportInfo
                        );
                    }
                }
                else if (Item_Ref != null)
                {
                    Services.SetChangeLogReference<LocItemEwsInfo, LocItem.ReferenceObject>(this, TC.LocItemEwsInfo.MemberSchema.Item, Item_Ref);
                    Services.SetSingleReference<LocItem.ReferenceObject, TC.LocItem>(ctx, Item_Ref, e,
                        TC.LocItemEwsInfo.MemberSchema.Item
                    );
                }
            }
        }
    
        /// <summary>
        /// Reference form with no members beyond those of the base ReferenceObject.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.LocItemEwsInfo o = (TC.LocItemEwsInfo)e;
                base.FillAutomatically(o);
            }
        }

    }
}
