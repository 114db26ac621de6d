/*
 * Copies a LocItemLocation record between the TC entity and a JSON-serializable object. The record
 * holds a DisplayName string, a list of LocItem links and one SummaryServerInfo link.
 * FillAutomatically reads the entity, ExportToGeminiObject writes DisplayName back, and
 * ExportReferencedObjects writes both links through Services, using the multi-value calls for Item
 * and the single-value calls for ServerInfo. For each link, the entry keyed by its MemberSchema
 * member decides the form: non-null means full embedded objects, null means ReferenceObject forms,
 * and a missing key means the link is skipped. Protect and Unprotect reach only the embedded
 * objects.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace TC.Poco
{
    public class LocItemLocation : SellenorDBEntityTC
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        /// <summary>
        /// List form of the Item link. A single fill builds either this list or Item_Ref, not both.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LocItem> Item;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LocItem.ReferenceObject> Item_Ref;
        /// <summary>
        /// ServerInfo and ServerInfo_Ref follow the same either-or rule for the single server link.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SummaryServerInfo ServerInfo;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SummaryServerInfo.ReferenceObject ServerInfo_Ref;

        /// <summary>
        /// The cast throws for any entity other than TC.LocItemLocation. Base members are filled
        /// first, then DisplayName, the Item list and ServerInfo, and each link is decided by its
        /// own import entry.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.LocItemLocation o = (TC.LocItemLocation)e;
            base.FillAutomatically(o, noid);
            if (!DisplayName_Gemini2Poco_Ignore){
                DisplayName = o.DisplayName;
            }
            if (ImportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.Item)){
                SellenorDBCollection<TC.LocItem > x = o.Item;
                // An empty collection leaves Item and Item_Ref as they were. On a fresh object
                // both stay null rather than becoming empty lists.
                if (x.Count > 0){
                    ImportInfo importInfo = ImportReferenceHandling[TC.LocItemLocation.MemberSchema.Item];
                    // For example, three linked items with a null ImportInfo give an Item_Ref list
                    // of three ReferenceObjects in enumeration order, and Item is not built. A
                    // non-null ImportInfo instead gives three embedded LocItems, each filled with
                    // the same info.
                    if (importInfo == null){
                        Item_Ref = new List<LocItem.ReferenceObject>();
                        foreach (TC.LocItem  _x in x){
                            LocItem.ReferenceObject _y = new LocItem.ReferenceObject();
                            _y.Fill(_x);
                            Item_Ref.Add(_y);
                        }
                    }else{
                        Item = new List<LocItem>();
                        foreach (TC.LocItem  _x in x){
                            LocItem _y = new LocItem();
                            _y.FillEmbedded(_x, noid, importInfo);
                            Item.Add(_y);
                        }
                    }
                }
            }
            // Applies the same import rule to the single server link. A null o.ServerInfo skips
            // the link entirely.
            if (ImportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.ServerInfo)){
                TC.SummaryServerInfo x = o.ServerInfo;
                if (x != null){
                    ImportInfo importInfo = ImportReferenceHandling[TC.LocItemLocation.MemberSchema.ServerInfo];
                    if (importInfo == null){
                        ServerInfo_Ref = new SummaryServerInfo.ReferenceObject(); 
                        ServerInfo_Ref.Fill(x);
                    }else{  
                        ServerInfo = new SummaryServerInfo();
                        ServerInfo.FillEmbedded(x, noid, importInfo);
                    }
                }
            }
        }

        /// <summary>
        /// When a link's key exists in ImportReferenceHandling, that entry alone decides whether
        /// its embedded objects are protected. The export entry is consulted only when the import
        /// key is absent.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // A null Item list is skipped outright, and null elements inside the list are passed
            // over.
            if (Item != null){
                if (ImportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.Item)){
                    if (ImportReferenceHandling[TC.LocItemLocation.MemberSchema.Item] != null){
                        foreach (LocItem obj in Item){
                            if (obj == null) { continue; }
                            obj.Protect(dataProtector);
                        }
                    }
                } else if (ExportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.Item)){
                    if (ExportReferenceHandling[TC.LocItemLocation.MemberSchema.Item] != null){
                        foreach (LocItem obj in Item){
                            if (obj == null) { continue; }
                            obj.Protect(dataProtector);
                        }
                    }
                }
            }
            // ServerInfo is checked on its own, whatever happened with the Item list.
            if (ImportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.ServerInfo)){
                if (ImportReferenceHandling[TC.LocItemLocation.MemberSchema.ServerInfo] != null){
                    ServerInfo?.Protect(dataProtector);
                }
            }else if (ExportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.ServerInfo)){
                if (ExportReferenceHandling[TC.LocItemLocation.MemberSchema.ServerInfo] != null){
                    ServerInfo?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically step for step, calling Unprotect on the same objects.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (Item != null){
                if (ImportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.Item)){
                    if (ImportReferenceHandling[TC.LocItemLocation.MemberSchema.Item] != null){
                        foreach (LocItem obj in Item){
                            if (obj == null) { continue; }
                            obj.Unprotect(dataProtector);
                        }
                    }
                } else if (ExportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.Item)){
                    if (ExportReferenceHandling[TC.LocItemLocation.MemberSchema.Item] != null){
                        foreach (LocItem obj in Item){
                            if (obj == null) { continue; }
                            obj.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.ServerInfo)){
                if (ImportReferenceHandling[TC.LocItemLocation.MemberSchema.ServerInfo] != null){
                    ServerInfo?.Unprotect(dataProtector);
                }
            }else if (ExportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.ServerInfo)){
                if (ExportReferenceHandling[TC.LocItemLocation.MemberSchema.ServerInfo] != null){
                    ServerInfo?.Unprotect(dataProtector);
                }
            }
        }
     [JsonIgnore]
     protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

     /// <summary>
     /// DisplayName is the only plain field, so after this FillAutomatically copies none. Both
     /// links still follow ImportReferenceHandling.
     /// </summary>
     protected void DeactivateAllGemini2Poco()
     {
      DisplayName_Gemini2Poco_Ignore = true;
     }
     [JsonIgnore]
     protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

     /// <summary>
     /// Stops ExportToGeminiObject from writing DisplayName. Link export does not read this flag.
     /// </summary>
     protected void DeactivateAllPoco2Gemini()
     {
      DisplayName_Poco2Gemini_Ignore = true;
     }

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.LocItemLocation e = (TC.LocItemLocation)entity;
            base.ExportToGeminiObject(e);

            if (!DisplayName_Poco2Gemini_Ignore)
            {
                // A null DisplayName keeps the entity's existing value.
                if (DisplayName != null)  { e.DisplayName = DisplayName; };
            }

        }

        /// <summary>
        /// Handles the two links one after the other. Each link's own export entry decides whether
        /// it is skipped, exported as embedded objects, or exported as references.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.LocItemLocation e = (TC.LocItemLocation)entity;
            base.ExportReferencedObjects(ctx, e);
            if (ExportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.Item))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.LocItemLocation.MemberSchema.Item];
                // A non-null ExportInfo exports the whole embedded list through SetMultiObject. If
                // the list is null in that case, nothing is written, even when Item_Ref is set.
                if (exportInfo != null)
                {
                    if (Item != null)
                    {
                        Services.SetChangeLogObject<LocItemLocation, LocItem>(this, TC.LocItemLocation.MemberSchema.Item, Item, exportInfo.LogAsReference);
                        Services.SetMultiObject<LocItem, TC.LocItem>(ctx, Item, e,
                            TC.LocItemLocation.MemberSchema.Item,
                            IsCreating(e), exportInfo
                        );
                    }
                }
                else if (Item_Ref != null)
                {
                    Services.SetChangeLogReference<LocItemLocation, LocItem.ReferenceObject>(this, TC.LocItemLocation.MemberSchema.Item, Item_Ref);
                    Services.SetMultiReference<LocItem.ReferenceObject, TC.LocItem>(ctx, Item_Ref, e,
                        TC.LocItemLocation.MemberSchema.Item
                    );
                }
            }
            // Makes the same three-way choice for ServerInfo, using the single-value calls.
            if (ExportReferenceHandling.ContainsKey(TC.LocItemLocation.MemberSchema.ServerInfo))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.LocItemLocation.MemberSchema.ServerInfo];
                if (exportInfo != null)
                {
                    if (ServerInfo != null)
                    {
                        Services.SetChangeLogObject<LocItemLocation, SummaryServerInfo>(this, TC.LocItemLocation.MemberSchema.ServerInfo, ServerInfo, exportInfo.LogAsReference);
                        Services.SetSingleObject<SummaryServerInfo, TC.SummaryServerInfo>(ctx, ServerInfo, e,
                            TC.LocItemLocation.MemberSchema.ServerInfo,
                            IsCreating(e), exportInfo
                        );
                    }
                }
                else if (ServerInfo_Ref != null)
                {
                    Services.SetChangeLogReference<LocItemLocation, SummaryServerInfo.ReferenceObject>(this, TC.LocItemLocation.MemberSchema.ServerInfo, ServerInfo_Ref);
                    Services.SetSingleReference<SummaryServerInfo.ReferenceObject, TC.SummaryServerInfo>(ctx, ServerInfo_Ref, e,
                        TC.LocItemLocation.MemberSchema.ServerInfo
                    );
                }
            }
        }
    
        /// <summary>
        /// Reference form of LocItemLocation. Unlike the ReferenceObject of LocItemDetails,
        /// LocItemEwsInfo and LocItemMailData, it also carries DisplayName.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.LocItemLocation o = (TC.LocItemLocation)e;
                base.FillAutomatically(o);
                // Copied unconditionally, because the outer class's Gemini2Poco flags do not apply
                // to the reference form.
                DisplayName = o.DisplayName;
            }
        }

    }
}
