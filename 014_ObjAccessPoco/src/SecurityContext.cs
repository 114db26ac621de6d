using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

using Gemini = ObjAccess;

namespace ObjAccess.Poco
{
    /// <summary>
    /// POCO API SecurityContext
    /// </summary>
    public class SecurityContext: SellenorDBEntityObjAccess
    {
        /// <summary> Poco API UniqueId </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UniqueId;
        
        /// <summary> Poco API Data </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Data;
        
        /// <summary> Gemini2Poco import function. Copies elements of type Gemini.SecurityContext from Entity to POCO. Generated code. </summary>
        protected override void FillAutomatically (SellenorDBEntity e, bool noid)
        {
            // A direct cast, so a wrong entity kind fails with an invalid cast.
            var SecurityContext_Entity = (Gemini.SecurityContext)e;
            // Base fields first, then UniqueId and Data unless skipped.
            base.FillAutomatically(SecurityContext_Entity, noid);
            // Import copies even null values, clearing what this object held.
            if (!UniqueId_Gemini2Poco_Ignore)
            {
                UniqueId = SecurityContext_Entity.UniqueId;
            }
            if (!Data_Gemini2Poco_Ignore)
            {
                Data = SecurityContext_Entity.Data;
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
            // Nothing in this class clears these flags again once set.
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
        
        /// <summary> Poco2Gemini export function. Copies elements of type Gemini.SecurityContext from POCO to Entity. Generated code. </summary>
        public override void ExportToGeminiObject (SellenorDBEntity entity)
        {
            var SecurityContext_Entity = (Gemini.SecurityContext)entity;
            base.ExportToGeminiObject(SecurityContext_Entity);
            // Null skips the write, so an omitted UniqueId keeps the stored one rather than
            // erasing it.
            if (!UniqueId_Poco2Gemini_Ignore && UniqueId != null)
            {
                SecurityContext_Entity.UniqueId = UniqueId;
            }
            // Same rule for Data: null leaves the stored value, an empty string replaces it.
            if (!Data_Poco2Gemini_Ignore && Data != null)
            {
                SecurityContext_Entity.Data = Data;
            }
        }
        
        /// <summary> Poco2Gemini reference export handler. Exports childs. Generated code. </summary>
        public override void ExportReferencedObjects (SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // Only the base export runs; no child objects belong to this kind.
            var SecurityContext_Entity = (Gemini.SecurityContext)entity;
            base.ExportReferencedObjects(ctx, SecurityContext_Entity);
        }
        
        /// <summary>
        /// POCO API SecurityContext Reference object.
        /// </summary>
        public class ReferenceObject: SellenorDBEntityObjAccess.ReferenceObject
        {
            /// <summary> Gemini2Poco import function. Copies Key elements of type Gemini.SecurityContext from Entity to POCO. Generated code. </summary>
            protected override void FillAutomatically (SellenorDBEntity e)
            {
                // The reference object takes only base key elements, never Data.
                var SecurityContext_Entity = (Gemini.SecurityContext)e;
                base.FillAutomatically(SecurityContext_Entity);
            }
        }
    }
}
