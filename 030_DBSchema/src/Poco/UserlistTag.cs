/*
 * Maps a user-list tag record between the Gemini entity DBSchema.UserlistTag and a POCO with two
 * long slots, two string slots and a KeyID. FillAutomatically reads entity values into the POCO,
 * and ExportToGeminiObject writes them back. Each field has its own ignore flag in each direction,
 * and all flags start false. Nullable POCO fields mark "no value", the JSON attributes leave such
 * nulls out of serialized output, and export never writes them. No field is encrypted here, and
 * the referenced-object export only delegates to the base.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace DBSchema.Poco
{
    public class UserlistTag : SellenorDBEntity
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DataLng1;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DataLng2;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DataStr1;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DataStr2;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? KeyID;

        /// <summary>
        /// Runs the base fill first, passing noid through unchanged. Each field is then assigned
        /// directly, without conversion, unless its Gemini2Poco flag is set.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            var _e = (global::DBSchema.UserlistTag)e;
            base.FillAutomatically(_e, noid);
            if (!DataLng1_Gemini2Poco_Ignore) DataLng1 = _e.DataLng1;
            if (!DataLng2_Gemini2Poco_Ignore) DataLng2 = _e.DataLng2;
            if (!DataStr1_Gemini2Poco_Ignore) DataStr1 = _e.DataStr1;
            if (!DataStr2_Gemini2Poco_Ignore) DataStr2 = _e.DataStr2;
            if (!KeyID_Gemini2Poco_Ignore) KeyID = _e.KeyID;
        }

        /// <summary>
        /// Empty: no field of this record is protected or unprotected.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }

        #region Converter from Gemini to POCO
        [JsonIgnore()]
        protected bool DataLng1_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool DataLng2_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool DataStr1_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool DataStr2_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool KeyID_Gemini2Poco_Ignore { get; set; } = false;
        /// <summary>
        /// Makes FillAutomatically skip all five fields, leaving only what the base fill sets.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DataLng1_Gemini2Poco_Ignore = true;
            DataLng2_Gemini2Poco_Ignore = true;
            DataStr1_Gemini2Poco_Ignore = true;
            DataStr2_Gemini2Poco_Ignore = true;
            KeyID_Gemini2Poco_Ignore = true;
        }
        #endregion
        #region Converter from POCO to Gemini
        [JsonIgnore()]
        protected bool DataLng1_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool DataLng2_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool DataStr1_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool DataStr2_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool KeyID_Poco2Gemini_Ignore { get; set; } = false;
        /// <summary>
        /// After this call, ExportToGeminiObject writes nothing beyond the base export.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DataLng1_Poco2Gemini_Ignore = true;
            DataLng2_Poco2Gemini_Ignore = true;
            DataStr1_Poco2Gemini_Ignore = true;
            DataStr2_Poco2Gemini_Ignore = true;
            KeyID_Poco2Gemini_Ignore = true;
        }
        #endregion
        /// <summary>
        /// Only fields that hold a value are written. Example: with DataLng1 = 5, DataLng2 null and
        /// KeyID = 12, the entity gets DataLng1 5 and KeyID 12, while DataLng2 keeps whatever it
        /// held. A field cannot be cleared to null through this method.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var _e = (global::DBSchema.UserlistTag)entity;
            base.ExportToGeminiObject(_e);
            if (!DataLng1_Poco2Gemini_Ignore && DataLng1.HasValue) _e.DataLng1 = (Int64)DataLng1;
            if (!DataLng2_Poco2Gemini_Ignore && DataLng2.HasValue) _e.DataLng2 = (Int64)DataLng2;
            if (!DataStr1_Poco2Gemini_Ignore && DataStr1 != null) _e.DataStr1 = (String)DataStr1;
            if (!DataStr2_Poco2Gemini_Ignore && DataStr2 != null) _e.DataStr2 = (String)DataStr2;
            // The HasValue check comes first, so the explicit cast from long? never meets null,
            // which would throw InvalidOperationException.
            if (!KeyID_Poco2Gemini_Ignore && KeyID.HasValue) _e.KeyID = (Int64)KeyID;
        }
        /// <summary>
        /// This record has no reference fields, so only the base export runs.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var _e = (global::DBSchema.UserlistTag)entity;
            base.ExportReferencedObjects(ctx, _e);
        }


        /// <summary>
        /// Adds no fields of its own; the cast throws InvalidCastException if e is not a
        /// DBSchema.UserlistTag.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var _e = (global::DBSchema.UserlistTag)e;
                base.FillAutomatically(_e);
            }
        }
    }
}
