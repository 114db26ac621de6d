using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

using Gemini = ObjAccess;

namespace ObjAccess.Poco
{
    /// <summary>
    /// POCO API ConfigTag
    /// </summary>
    public class ConfigTag: SellenorDBEntityObjAccess
    {
        /// <summary> Poco API KeyId </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? KeyId;
        
        /// <summary> Poco API DataLng1 </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DataLng1;
        
        /// <summary> Poco API DataLng2 </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DataLng2;
        
        /// <summary> Poco API DataStr1 </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DataStr1;
        
        /// <summary> Poco API DataStr2 </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DataStr2;
        
        /// <summary> Gemini2Poco import function. Copies elements of type Gemini.ConfigTag from Entity to POCO. Generated code. </summary>
        protected override void FillAutomatically (SellenorDBEntity e, bool noid)
        {
            // A direct cast, so an entity of another kind throws here instead of being ignored.
            var ConfigTag_Entity = (Gemini.ConfigTag)e;
            // Base fields first, then each of the five typed fields below unless its own skip flag
            // is set.
            base.FillAutomatically(ConfigTag_Entity, noid);
            // Every field is copied even when null, so an import overwrites any value this object
            // held before.
            if (!KeyId_Gemini2Poco_Ignore)
            {
                KeyId = ConfigTag_Entity.KeyId;
            }
            if (!DataLng1_Gemini2Poco_Ignore)
            {
                DataLng1 = ConfigTag_Entity.DataLng1;
            }
            if (!DataLng2_Gemini2Poco_Ignore)
            {
                DataLng2 = ConfigTag_Entity.DataLng2;
            }
            if (!DataStr1_Gemini2Poco_Ignore)
            {
                DataStr1 = ConfigTag_Entity.DataStr1;
            }
            if (!DataStr2_Gemini2Poco_Ignore)
            {
                DataStr2 = ConfigTag_Entity.DataStr2;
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
        
        /// <summary> internal. Ignore flag for Gemini2Poco field KeyId. </summary>
        [JsonIgnore]
        protected bool KeyId_Gemini2Poco_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Gemini2Poco field DataLng1. </summary>
        [JsonIgnore]
        protected bool DataLng1_Gemini2Poco_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Gemini2Poco field DataLng2. </summary>
        [JsonIgnore]
        protected bool DataLng2_Gemini2Poco_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Gemini2Poco field DataStr1. </summary>
        [JsonIgnore]
        protected bool DataStr1_Gemini2Poco_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Gemini2Poco field DataStr2. </summary>
        [JsonIgnore]
        protected bool DataStr2_Gemini2Poco_Ignore { get; set; }
        
        /// <summary> Disables export of all Gemini2Poco fields </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Sets every import skip flag; nothing in this class resets them, so the object
            // ignores later imports field by field.
            KeyId_Gemini2Poco_Ignore = true;
            DataLng1_Gemini2Poco_Ignore = true;
            DataLng2_Gemini2Poco_Ignore = true;
            DataStr1_Gemini2Poco_Ignore = true;
            DataStr2_Gemini2Poco_Ignore = true;
        }
        /// <summary> internal. Ignore flag for Poco2Gemini field KeyId. </summary>
        [JsonIgnore]
        protected bool KeyId_Poco2Gemini_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Poco2Gemini field DataLng1. </summary>
        [JsonIgnore]
        protected bool DataLng1_Poco2Gemini_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Poco2Gemini field DataLng2. </summary>
        [JsonIgnore]
        protected bool DataLng2_Poco2Gemini_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Poco2Gemini field DataStr1. </summary>
        [JsonIgnore]
        protected bool DataStr1_Poco2Gemini_Ignore { get; set; }
        
        /// <summary> internal. Ignore flag for Poco2Gemini field DataStr2. </summary>
        [JsonIgnore]
        protected bool DataStr2_Poco2Gemini_Ignore { get; set; }
        
        /// <summary> Disables export of all Poco2Gemini fields </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // With every export flag set, only the base fields reach the entity on export.
            KeyId_Poco2Gemini_Ignore = true;
            DataLng1_Poco2Gemini_Ignore = true;
            DataLng2_Poco2Gemini_Ignore = true;
            DataStr1_Poco2Gemini_Ignore = true;
            DataStr2_Poco2Gemini_Ignore = true;
        }
        
        /// <summary> Poco2Gemini export function. Copies elements of type Gemini.ConfigTag from POCO to Entity. Generated code. </summary>
        public override void ExportToGeminiObject (SellenorDBEntity entity)
        {
            var ConfigTag_Entity = (Gemini.ConfigTag)entity;
            base.ExportToGeminiObject(ConfigTag_Entity);
            // Export is asymmetric with import: numeric fields are written only when present, so
            // null never clears a stored number.
            if (!KeyId_Poco2Gemini_Ignore && KeyId.HasValue)
            {
                // Writes the unwrapped value; the HasValue check above keeps Value from throwing.
                ConfigTag_Entity.KeyId = KeyId.Value;
            }
            if (!DataLng1_Poco2Gemini_Ignore && DataLng1.HasValue)
            {
                ConfigTag_Entity.DataLng1 = DataLng1.Value;
            }
            if (!DataLng2_Poco2Gemini_Ignore && DataLng2.HasValue)
            {
                ConfigTag_Entity.DataLng2 = DataLng2.Value;
            }
            // Null strings are skipped, so a stored string cannot be cleared through this export,
            // while an empty string still overwrites it.
            if (!DataStr1_Poco2Gemini_Ignore && DataStr1 != null)
            {
                ConfigTag_Entity.DataStr1 = DataStr1;
            }
            if (!DataStr2_Poco2Gemini_Ignore && DataStr2 != null)
            {
                ConfigTag_Entity.DataStr2 = DataStr2;
            }
        }
        
        /// <summary> Poco2Gemini reference export handler. Exports childs. Generated code. </summary>
        public override void ExportReferencedObjects (SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // Only the base export runs; this kind exports no child objects of its own.
            var ConfigTag_Entity = (Gemini.ConfigTag)entity;
            base.ExportReferencedObjects(ctx, ConfigTag_Entity);
        }
        
        /// <summary>
        /// POCO API ConfigTag Reference object.
        /// </summary>
        public class ReferenceObject: SellenorDBEntityObjAccess.ReferenceObject
        {
            /// <summary> Gemini2Poco import function. Copies Key elements of type Gemini.ConfigTag from Entity to POCO. Generated code. </summary>
            protected override void FillAutomatically (SellenorDBEntity e)
            {
                // The reference carries only base key elements; none of the data fields are
                // copied.
                var ConfigTag_Entity = (Gemini.ConfigTag)e;
                base.FillAutomatically(ConfigTag_Entity);
            }
        }
    }
}
