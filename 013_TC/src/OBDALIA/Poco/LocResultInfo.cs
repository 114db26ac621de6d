/*
 * Maps a small result value between the TC.LocResultInfo database entity and this
 * JSON-serializable object, through one numeric field, one text field and a configuration key.
 * FillAutomatically copies entity values in and ExportToGeminiObject writes them back. Each field
 * has a per-direction ignore flag, and the DeactivateAll methods set one direction's flags at
 * once. There are no related objects and no protected fields.
 */
using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public partial class LocResultInfo : SellenorDBEntityTC
    {
        /// <summary>
        /// Zahlenwert
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? AsLong;

        /// <summary>
        /// Textwert
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AsString;

        /// <summary>
        /// Schlüssel aus der Konfiguration
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ConfigurationKey;

        /// <summary>
        /// The entity must be a TC.LocResultInfo. The base fill runs first, then each unflagged
        /// field is overwritten, nulls included.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.LocResultInfo t = (TC.LocResultInfo)e;
            base.FillAutomatically(t, noid);
            if (!AsLong_Gemini2Poco_Ignore) AsLong = t.AsLong;
            if (!AsString_Gemini2Poco_Ignore) AsString = t.AsString;
            if (!ConfigurationKey_Gemini2Poco_Ignore) ConfigurationKey = t.ConfigurationKey;
        }

        /// <summary>
        /// No field here goes through the data protector, so both protect hooks leave values
        /// unchanged.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }

        /// <summary>
        /// These flags default to false and are kept out of JSON, so all three fields copy in until
        /// a flag is set.
        /// </summary>
        [JsonIgnore]
        protected bool AsLong_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool AsString_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ConfigurationKey_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// After this call only the base members are filled from the entity.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            AsLong_Gemini2Poco_Ignore = true;
            AsString_Gemini2Poco_Ignore = true;
            ConfigurationKey_Gemini2Poco_Ignore = true;
        }

        [JsonIgnore]
        protected bool AsLong_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool AsString_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ConfigurationKey_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// After this call only the base members are written to the entity.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            AsLong_Poco2Gemini_Ignore = true;
            AsString_Poco2Gemini_Ignore = true;
            ConfigurationKey_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// A field is written only if its flag is clear and it has a value, so nulls never clear
        /// entity data.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.LocResultInfo t = (TC.LocResultInfo)entity;
            base.ExportToGeminiObject(t);
            // For example, AsLong 42 sets t.AsLong to 42, while a null AsLong leaves it unchanged.
            if (!AsLong_Poco2Gemini_Ignore && AsLong.HasValue) t.AsLong = AsLong.Value;
            if (!AsString_Poco2Gemini_Ignore && AsString != null) t.AsString = AsString;
            if (!ConfigurationKey_Poco2Gemini_Ignore && ConfigurationKey != null) t.ConfigurationKey = ConfigurationKey;
        }

        /// <summary>
        /// Nothing beyond the base class is exported, since this type holds no related objects.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.LocResultInfo t = (TC.LocResultInfo)entity;
            base.ExportReferencedObjects(ctx, t);
        }

        /// <summary>
        /// A result reference carries only the base reference data.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.LocResultInfo t = (TC.LocResultInfo)e;
                base.FillAutomatically(t);
            }

        }
    }
}
