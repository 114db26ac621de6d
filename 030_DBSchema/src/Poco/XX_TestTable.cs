/*
 * Maps a test record with one field of each kind (long, string, date, bool, string list and byte
 * array) between the Gemini entity DBSchema.XX_TestTable and a JSON-serializable POCO.
 * FillAutomatically reads entity values into the POCO, and ExportToGeminiObject writes them back.
 * In each direction, each field is gated by its own ignore flag. Dates pass through
 * ConvertSellenorDateTime and the list through ConvertSellenorWStringArray both ways, while the
 * other fields are assigned directly. Export writes only non-null POCO values, so nulls leave
 * entity fields unchanged. Reading, by contrast, copies entity values as they are.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace DBSchema.Poco
{
    public class XX_TestTable : SellenorDBEntity
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? LongValue;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string StringValue;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? DateValue;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? BoolValue;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> ArrayValue;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public byte[] BinaryValue;

        /// <summary>
        /// Runs the base fill first, then copies each field unless its Gemini2Poco flag is set. A
        /// null on the entity side overwrites the POCO value.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            var _e = (global::DBSchema.XX_TestTable)e;
            base.FillAutomatically(_e, noid);
            if (!LongValue_Gemini2Poco_Ignore) LongValue = _e.LongValue;
            if (!StringValue_Gemini2Poco_Ignore) StringValue = _e.StringValue;
            // The date goes through the same converter that export uses in the other direction.
            if (!DateValue_Gemini2Poco_Ignore) DateValue = PocoEntity.ConvertSellenorDateTime(_e.DateValue);
            if (!BoolValue_Gemini2Poco_Ignore) BoolValue = _e.BoolValue;
            // The list is built by ConvertSellenorWStringArray; a null or empty source gives whatever
            // that converter returns.
            if (!ArrayValue_Gemini2Poco_Ignore) ArrayValue = PocoEntity.ConvertSellenorWStringArray(_e.ArrayValue);
            // The byte array is assigned without any converter, unlike the date and list fields.
            if (!BinaryValue_Gemini2Poco_Ignore) BinaryValue = _e.BinaryValue;
        }

        /// <summary>
        /// Empty: none of the six fields passes through the data protector.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }

        #region Converter from Gemini to POCO
        [JsonIgnore()]
        protected bool LongValue_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool StringValue_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool DateValue_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool BoolValue_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool ArrayValue_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool BinaryValue_Gemini2Poco_Ignore { get; set; } = false;
        /// <summary>
        /// Makes FillAutomatically skip all six fields. Clearing single flags afterwards reads only
        /// those fields.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            LongValue_Gemini2Poco_Ignore = true;
            StringValue_Gemini2Poco_Ignore = true;
            DateValue_Gemini2Poco_Ignore = true;
            BoolValue_Gemini2Poco_Ignore = true;
            ArrayValue_Gemini2Poco_Ignore = true;
            BinaryValue_Gemini2Poco_Ignore = true;
        }
        #endregion
        #region Converter from POCO to Gemini
        [JsonIgnore()]
        protected bool LongValue_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool StringValue_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool DateValue_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool BoolValue_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool ArrayValue_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool BinaryValue_Poco2Gemini_Ignore { get; set; } = false;
        /// <summary>
        /// After this call, ExportToGeminiObject writes only what the base export writes.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            LongValue_Poco2Gemini_Ignore = true;
            StringValue_Poco2Gemini_Ignore = true;
            DateValue_Poco2Gemini_Ignore = true;
            BoolValue_Poco2Gemini_Ignore = true;
            ArrayValue_Poco2Gemini_Ignore = true;
            BinaryValue_Poco2Gemini_Ignore = true;
        }
        #endregion
        /// <summary>
        /// Each field is written only when its flag is clear and it holds a value. Example:
        /// LongValue = 3 with StringValue null writes LongValue 3 and leaves the entity's
        /// StringValue as it was.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var _e = (global::DBSchema.XX_TestTable)entity;
            base.ExportToGeminiObject(_e);
            if (!LongValue_Poco2Gemini_Ignore && LongValue.HasValue) _e.LongValue = (Int64)LongValue;
            if (!StringValue_Poco2Gemini_Ignore && StringValue != null) _e.StringValue = (String)StringValue;
            // HasValue is checked before the cast, so the cast from DateTime? cannot throw
            // InvalidOperationException here.
            if (!DateValue_Poco2Gemini_Ignore && DateValue.HasValue) _e.DateValue = PocoEntity.ConvertSellenorDateTime((DateTime)DateValue);
            if (!BoolValue_Poco2Gemini_Ignore && BoolValue.HasValue) _e.BoolValue = (Boolean)BoolValue;
            // Only null is skipped. An empty list is non-null, so it is still passed through the
            // converter and written.
            if (!ArrayValue_Poco2Gemini_Ignore && ArrayValue != null) _e.ArrayValue = PocoEntity.ConvertSellenorWStringArray(ArrayValue);
            // As with the list, an empty array is written and only a null array is skipped.
            if (!BinaryValue_Poco2Gemini_Ignore && BinaryValue != null) _e.BinaryValue = BinaryValue;
        }
        /// <summary>
        /// This record has no reference fields, so only the base export runs.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var _e = (global::DBSchema.XX_TestTable)entity;
            base.ExportReferencedObjects(ctx, _e);
        }


        /// <summary>
        /// Adds no fields; the cast throws InvalidCastException if e is not a
        /// DBSchema.XX_TestTable.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var _e = (global::DBSchema.XX_TestTable)e;
                base.FillAutomatically(_e);
            }
        }
    }
}
