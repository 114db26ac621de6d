/*
 * Copies a LocItemMailData record, made of a UniqueId string and a byte array, between the TC
 * entity and a JSON-serializable object. The record has no links to other entities.
 * FillAutomatically reads the entity and ExportToGeminiObject writes the fields back, and each
 * field in each direction is gated by its own ignore flag.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

namespace TC.Poco
{
    public class LocItemMailData : SellenorDBEntityTC
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UniqueId;

        /// <summary>
        /// Newtonsoft.Json writes a byte array as a base64 string. A null array is left out of the
        /// JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public byte[] Data;

        /// <summary>
        /// The cast throws for any entity other than TC.LocItemMailData. Base members are filled
        /// before UniqueId and Data.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.LocItemMailData o = (TC.LocItemMailData)e;
            base.FillAutomatically(o, noid);
            if (!UniqueId_Gemini2Poco_Ignore){
                UniqueId = o.UniqueId;
            }
            if (!Data_Gemini2Poco_Ignore){
                Data = o.Data;
            }
        }

        /// <summary>
        /// No field of this type is handed to the protector, and neither is any link.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }
     [JsonIgnore]
     protected bool UniqueId_Gemini2Poco_Ignore { get; set; }

     [JsonIgnore]
     protected bool Data_Gemini2Poco_Ignore { get; set; }

     /// <summary>
     /// Stops FillAutomatically from copying either field.
     /// </summary>
     protected void DeactivateAllGemini2Poco()
     {
      UniqueId_Gemini2Poco_Ignore = true;
      Data_Gemini2Poco_Ignore = true;
     }
     [JsonIgnore]
     protected bool UniqueId_Poco2Gemini_Ignore { get; set; }

     [JsonIgnore]
     protected bool Data_Poco2Gemini_Ignore { get; set; }

     /// <summary>
     /// Stops ExportToGeminiObject from writing either field.
     /// </summary>
     protected void DeactivateAllPoco2Gemini()
     {
      UniqueId_Poco2Gemini_Ignore = true;
      Data_Poco2Gemini_Ignore = true;
     }

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.LocItemMailData e = (TC.LocItemMailData)entity;
            base.ExportToGeminiObject(e);

            // A null UniqueId or Data leaves the entity's existing value in place rather than
            // clearing it.
            if (!UniqueId_Poco2Gemini_Ignore)
            {
                if (UniqueId != null)  { e.UniqueId = UniqueId; };
            }

            if (!Data_Poco2Gemini_Ignore)
            {
                if (Data != null)  { e.Data = Data; };
            }

        }

        /// <summary>
        /// This type has no links of its own, so only what the base exports is written.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.LocItemMailData e = (TC.LocItemMailData)entity;
            base.ExportReferencedObjects(ctx, e);
        }
    
        /// <summary>
        /// Reference form with no members beyond those of the base ReferenceObject.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.LocItemMailData o = (TC.LocItemMailData)e;
                base.FillAutomatically(o);
            }
        }

    }
}
