using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

using Gemini = ObjAccess;

namespace ObjAccess.Poco
{
    /// <summary>
    /// POCO API ClassIDs
    /// </summary>
    public class ClassIDs: SellenorDBEntityObjAccess
    {
        /// <summary> Poco API KeyLetter </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string KeyLetter;
        
        /// <summary> Poco API MaxID </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxID;
        
        /// <summary> Gemini2Poco import function. Copies elements of type Gemini.ClassIDs from Entity to POCO. Generated code. </summary>
        protected override void FillAutomatically (SellenorDBEntity e, bool noid)
        {
            // A direct cast, so passing an entity of another kind throws an invalid cast rather
            // than filling nothing.
            var ClassIDS_Entity = (Gemini.ClassIDs)e;
            // Base fields are filled first, then the typed fields below, each unless its skip flag
            // is set.
            base.FillAutomatically(ClassIDS_Entity, noid);
            // Import copies the entity value as is, null included, so an import can clear a value
            // held here.
            if (!KeyLetter_Gemini2Poco_Ignore)
            {
                KeyLetter = ClassIDS_Entity.KeyLetter;
            }
            if (!MaxID_Gemini2Poco_Ignore)
            {
                MaxID = ClassIDS_Entity.MaxID;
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
        
        /// <summary> internal. Ignore flag for Gemini2Poco field KeyLetter. </summary>
        [JsonIgnore]
        protected bool KeyLetter_Gemini2Poco_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Gemini2Poco field MaxID. </summary>
        [JsonIgnore]
        protected bool MaxID_Gemini2Poco_Ignore { get; set; }
        
        /// <summary> Disables export of all Gemini2Poco fields </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Once set, these flags are never cleared by this class, so imports stay off for this
            // object.
            KeyLetter_Gemini2Poco_Ignore = true;
            MaxID_Gemini2Poco_Ignore = true;
        }
        /// <summary> internal. Ignore flag for Poco2Gemini field KeyLetter. </summary>
        [JsonIgnore]
        protected bool KeyLetter_Poco2Gemini_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Poco2Gemini field MaxID. </summary>
        [JsonIgnore]
        protected bool MaxID_Poco2Gemini_Ignore { get; set; }
        
        /// <summary> Disables export of all Poco2Gemini fields </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            KeyLetter_Poco2Gemini_Ignore = true;
            MaxID_Poco2Gemini_Ignore = true;
        }
        
        /// <summary> Poco2Gemini export function. Copies elements of type Gemini.ClassIDs from POCO to Entity. Generated code. </summary>
        public override void ExportToGeminiObject (SellenorDBEntity entity)
        {
            var ClassIDS_Entity = (Gemini.ClassIDs)entity;
            base.ExportToGeminiObject(ClassIDS_Entity);
            // Export skips null values, so a null here leaves the stored KeyLetter unchanged
            // instead of clearing it.
            if (!KeyLetter_Poco2Gemini_Ignore && KeyLetter != null)
            {
                ClassIDS_Entity.KeyLetter = KeyLetter;
            }
            // A missing MaxID leaves the entity's counter as it was; only a present value
            // overwrites it.
            if (!MaxID_Poco2Gemini_Ignore && MaxID.HasValue)
            {
                ClassIDS_Entity.MaxID = MaxID.Value;
            }
        }
        
        /// <summary> Poco2Gemini reference export handler. Exports childs. Generated code. </summary>
        public override void ExportReferencedObjects (SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // Only the base export runs; this kind adds no referenced children of its own.
            var ClassIDS_Entity = (Gemini.ClassIDs)entity;
            base.ExportReferencedObjects(ctx, ClassIDS_Entity);
        }
        
        /// <summary>
        /// POCO API ClassIDs Reference object.
        /// </summary>
        public class ReferenceObject: SellenorDBEntityObjAccess.ReferenceObject
        {
            /// <summary> Gemini2Poco import function. Copies Key elements of type Gemini.ClassIDs from Entity to POCO. Generated code. </summary>
            protected override void FillAutomatically (SellenorDBEntity e)
            {
                // The reference copies only the key elements handled by the base, not KeyLetter or
                // MaxID.
                var ClassIDS_Entity = (Gemini.ClassIDs)e;
                base.FillAutomatically(ClassIDS_Entity);
            }
        }
    }
}
