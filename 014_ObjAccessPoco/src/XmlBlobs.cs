using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

using Gemini = ObjAccess;

namespace ObjAccess.Poco
{
    /// <summary>
    /// POCO API XmlBlobs
    /// </summary>
    public class XmlBlobs: SellenorDBEntityObjAccess
    {
        /// <summary> Poco API UniqueId </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UniqueId;
        
        /// <summary> Poco API Data </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Data;
        
        /// <summary> Gemini2Poco import function. Copies elements of type Gemini.XmlBlobs from Entity to POCO. Generated code. </summary>
        protected override void FillAutomatically (SellenorDBEntity e, bool noid)
        {
            // A direct cast, so a wrong entity kind throws here.
            var XmlBlobs_Entity = (Gemini.XmlBlobs)e;
            // Base fields first, then UniqueId and Data unless their skip flags are set.
            base.FillAutomatically(XmlBlobs_Entity, noid);
            // Null values are copied too, so import can clear a previously held value.
            if (!UniqueId_Gemini2Poco_Ignore)
            {
                UniqueId = XmlBlobs_Entity.UniqueId;
            }
            if (!Data_Gemini2Poco_Ignore)
            {
                Data = XmlBlobs_Entity.Data;
            }
        }
        
        /// <summary> Poco API Protection handler. Currently not supported. </summary>
        protected override void ProtectAutomatically (IDataProtector dataProtector)
        {
        }
        
        /// <summary> Poco API Unprotection handler. Currently not supported. </summary>
        protected override void UnprotectAutomatically (IDataProtector dataProtector)
        {
        }
        
        /// <summary> internal. Ignore flag for Gemini2Poco field UniqueId. </summary>
        [JsonIgnore]
        protected bool UniqueId_Gemini2Poco_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Gemini2Poco field Data. </summary>
        [JsonIgnore]
        protected bool Data_Gemini2Poco_Ignore { get; set; }
        
        /// <summary> Disables export of all Gemini2Poco fields </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Once set, no code in this class resets these flags.
            UniqueId_Gemini2Poco_Ignore = true;
            Data_Gemini2Poco_Ignore = true;
        }
        /// <summary> internal. Ignore flag for Poco2Gemini field UniqueId. </summary>
        [JsonIgnore]
        protected bool UniqueId_Poco2Gemini_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Poco2Gemini field Data. </summary>
        [JsonIgnore]
        protected bool Data_Poco2Gemini_Ignore { get; set; }
        
        /// <summary> Disables export of all Poco2Gemini fields </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            UniqueId_Poco2Gemini_Ignore = true;
            Data_Poco2Gemini_Ignore = true;
        }
        
        /// <summary> Poco2Gemini export function. Copies elements of type Gemini.XmlBlobs from POCO to Entity. Generated code. </summary>
        public override void ExportToGeminiObject (SellenorDBEntity entity)
        {
            var XmlBlobs_Entity = (Gemini.XmlBlobs)entity;
            base.ExportToGeminiObject(XmlBlobs_Entity);
            // Export skips nulls, so an absent UniqueId leaves the stored one in place.
            if (!UniqueId_Poco2Gemini_Ignore && UniqueId != null)
            {
                XmlBlobs_Entity.UniqueId = UniqueId;
            }
            // A null Data keeps the stored blob; only a non-null string, empty included, replaces
            // it.
            if (!Data_Poco2Gemini_Ignore && Data != null)
            {
                XmlBlobs_Entity.Data = Data;
            }
        }
        
        /// <summary> Poco2Gemini reference export handler. Exports childs. Generated code. </summary>
        public override void ExportReferencedObjects (SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // Only the base export runs; this kind has no children of its own.
            var XmlBlobs_Entity = (Gemini.XmlBlobs)entity;
            base.ExportReferencedObjects(ctx, XmlBlobs_Entity);
        }
        
        /// <summary>
        /// POCO API XmlBlobs Reference object.
        /// </summary>
        public class ReferenceObject: SellenorDBEntityObjAccess.ReferenceObject
        {
            /// <summary> Gemini2Poco import function. Copies Key elements of type Gemini.XmlBlobs from Entity to POCO. Generated code. </summary>
            protected override void FillAutomatically (SellenorDBEntity e)
            {
                // Only base key elements are copied, so the reference never carries the blob data.
                var XmlBlobs_Entity = (Gemini.XmlBlobs)e;
                base.FillAutomatically(XmlBlobs_Entity);
            }
        }
    }
}
