/*
 * Converts a TC.ClassIDs entity holding a KeyLetter text and a MaxID number to and from a
 * JSON-serializable object. Each value is copied in FillAutomatically and out in
 * ExportToGeminiObject unless its ignore flag for that direction is set. There are no collections,
 * so protection and referenced-object export add nothing beyond the base.
 */
using System;
using Newtonsoft.Json;

namespace TC.Poco
{
    public class ClassIDs : SellenorDBEntityTC
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String KeyLetter;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<Int64> MaxID;

        /// <summary>
        /// Both fields are copied by default, since the ignore flags start false; a null value from
        /// the entity is copied as null.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, Boolean noid) //@TCPOCO
        {
            var g = (TC.ClassIDs)e;
            base.FillAutomatically(g, noid);

            // Member: KeyLetter
            if (!KeyLetter_Gemini2Poco_Ignore)
                KeyLetter = g.KeyLetter;
            // Member: MaxID
            if (!MaxID_Gemini2Poco_Ignore)
                MaxID = g.MaxID;
        }
        /// <summary>
        /// No member of this type is passed through the data protector.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
        }
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
        }
        [JsonIgnore]
        protected Boolean KeyLetter_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected Boolean MaxID_Gemini2Poco_Ignore { get; set; }
        protected void DeactivateAllGemini2Poco() //@TCPOCO
        {
            KeyLetter_Gemini2Poco_Ignore = true;
            MaxID_Gemini2Poco_Ignore = true;
        }
        [JsonIgnore]
        protected Boolean KeyLetter_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected Boolean MaxID_Poco2Gemini_Ignore { get; set; }
        protected void DeactivateAllPoco2Gemini() //@TCPOCO
        {
            KeyLetter_Poco2Gemini_Ignore = true;
            MaxID_Poco2Gemini_Ignore = true;
        }
        /// <summary>
        /// A null KeyLetter or MaxID leaves the entity's value unchanged; example: MaxID = 42
        /// writes 42, MaxID = null writes nothing.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity) //@TCPOCO
        {
            var e = (TC.ClassIDs)entity;
            base.ExportToGeminiObject(e);
            if (!KeyLetter_Poco2Gemini_Ignore && KeyLetter != null)
            {
                e.KeyLetter = KeyLetter;
            }
            if (!MaxID_Poco2Gemini_Ignore && MaxID != null)
            {
                e.MaxID = MaxID.Value;
            }
        }

        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var e = (TC.ClassIDs)entity;
            base.ExportReferencedObjects(ctx, e);
        }
        public class ReferenceObject :SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var g = (TC.ClassIDs)e;
                base.FillAutomatically(g);
            }
        }
    }
}
