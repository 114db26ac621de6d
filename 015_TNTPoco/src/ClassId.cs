/*
 * Moves KeyLetter and MaxId between a TNT.ClassId entity and a JSON-serializable object.
 * FillAutomatically copies entity values in and ExportToGeminiObject writes them out. Per-field
 * ignore flags, which the Deactivate methods can set in bulk, gate each direction separately.
 * Nulls are left out of JSON and skipped on export.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System.Linq;

namespace TNT.Poco {
    public  class ClassId : SellenorDBEntityTenant
    {

        #region  Properties 
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string KeyLetter;


        /// <summary>
        /// Nullable, so a missing value can be told apart from zero; export writes MaxId.Value only
        /// when it is set.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxId;

        #endregion
        #region ExportToGeminiObject

        [JsonIgnore] protected bool KeyLetter_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool MaxId_Gemini2Poco_Ignore { get; set; } = false;

        // Deactivate all assignments from Gemini to Poco.
        // This function should be used in subclasses in the constructor.
        // This behavior can be overriden in ExportToGeminiObject for each attribute individually.
        protected void DeactivateAllGemini2Poco()
        {
            KeyLetter_Gemini2Poco_Ignore = true;
            MaxId_Gemini2Poco_Ignore = true;
        }

        #endregion
        #region ExportToGeminiObject

        [JsonIgnore] protected bool KeyLetter_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool MaxId_Poco2Gemini_Ignore { get; set; } = false;

        // Deactivate all assignments from Poco to Gemini.
        // This function should be used in subclasses in the constructor.
        // This behavior can be overriden in ExportToGeminiObject for each attribute individually.
        protected void DeactivateAllPoco2Gemini()
        {
            KeyLetter_Poco2Gemini_Ignore = true;
            MaxId_Poco2Gemini_Ignore = true;
        }

        #endregion
        #region Import Gemini 2 Poco

        /// <summary>
        /// After the base fill, values are copied as they are, nulls included, so with no ignore
        /// flag set both fields are overwritten.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var p = (TNT.ClassId)e;
            base.FillAutomatically(p, noid);
            if (!KeyLetter_Gemini2Poco_Ignore) KeyLetter = p.KeyLetter;
            if (!MaxId_Gemini2Poco_Ignore) MaxId = p.MaxId;


        }

        #endregion

        #region Import Poco 2 Gemini

        /// <summary>
        /// No field here goes through the protector, so both protect hooks are empty.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {

        }


        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {

        }

        /// <summary>
        /// Example: KeyLetter "A" with MaxId null writes KeyLetter and leaves e.MaxId at its stored
        /// value. MaxId 0 is written, since only null is skipped.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var e = (TNT.ClassId)entity;
            base.ExportToGeminiObject(e);
            if (!KeyLetter_Poco2Gemini_Ignore && KeyLetter is { }) { e.KeyLetter = KeyLetter; }
            if (!MaxId_Poco2Gemini_Ignore && MaxId is { } ) { e.MaxId = MaxId.Value; }

        }

        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var e = (TNT.ClassId)entity;
            base.ExportReferencedObjects(ctx, e);

        }
        #endregion

        /// <summary>
        /// The cast fails fast for an entity that isn't a ClassId; everything else comes from the
        /// base reference object.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var p = (TNT.ClassId)e;


                base.FillAutomatically(p);


            }
        }
    }
}
