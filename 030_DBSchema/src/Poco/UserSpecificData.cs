/*
 * Maps a user-specific record between the Gemini entity DBSchema.UserSpecificData and a
 * JSON-serializable POCO that holds a username, user data text and a last-seen time.
 * FillAutomatically copies the fields from entity to POCO, and ExportToGeminiObject copies them
 * back. In each direction, each field is gated by its own ignore flag, and all flags are false by
 * default. Export skips null POCO values, so a null never clears a value already on the entity.
 * The protect and unprotect hooks are empty, so no field here goes through the data protector.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace DBSchema.Poco
{
    public class UserSpecificData : SellenorDBEntity
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Username;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Userdata;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastSeen;

        /// <summary>
        /// The base fill runs first, then each field is copied unless its Gemini2Poco flag is set.
        /// Unlike export, a null on the entity is copied too and overwrites the POCO field.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            var _e = (global::DBSchema.UserSpecificData)e;
            base.FillAutomatically(_e, noid);
            if (!Username_Gemini2Poco_Ignore) Username = _e.Username;
            if (!Userdata_Gemini2Poco_Ignore) Userdata = _e.Userdata;
            // Dates pass through ConvertSellenorDateTime in both directions, so any change to that
            // conversion affects reads and writes alike.
            if (!LastSeen_Gemini2Poco_Ignore) LastSeen = PocoEntity.ConvertSellenorDateTime(_e.LastSeen);
        }

        /// <summary>
        /// Empty: none of this class's fields is transformed on protect or unprotect.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }

        #region Converter from Gemini to POCO
        [JsonIgnore()]
        protected bool Username_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool Userdata_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool LastSeen_Gemini2Poco_Ignore { get; set; } = false;
        /// <summary>
        /// After this call, FillAutomatically touches only what the base fills. Single flags can be
        /// reset afterwards to read just chosen fields.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Username_Gemini2Poco_Ignore = true;
            Userdata_Gemini2Poco_Ignore = true;
            LastSeen_Gemini2Poco_Ignore = true;
        }
        #endregion
        #region Converter from POCO to Gemini
        [JsonIgnore()]
        protected bool Username_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool Userdata_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore()]
        protected bool LastSeen_Poco2Gemini_Ignore { get; set; } = false;
        protected void DeactivateAllPoco2Gemini()
        {
            Username_Poco2Gemini_Ignore = true;
            Userdata_Poco2Gemini_Ignore = true;
            LastSeen_Poco2Gemini_Ignore = true;
        }
        #endregion
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var _e = (global::DBSchema.UserSpecificData)entity;
            base.ExportToGeminiObject(_e);
            // Example: Username null and Userdata "x" writes only Userdata, and the entity's
            // Username keeps its prior value.
            if (!Username_Poco2Gemini_Ignore && Username != null) _e.Username = (String)Username;
            if (!Userdata_Poco2Gemini_Ignore && Userdata != null) _e.Userdata = (String)Userdata;
            if (!LastSeen_Poco2Gemini_Ignore && LastSeen.HasValue) _e.LastSeen = PocoEntity.ConvertSellenorDateTime((DateTime)LastSeen);
        }
        public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var _e = (global::DBSchema.UserSpecificData)entity;
            base.ExportReferencedObjects(ctx, _e);
        }


        /// <summary>
        /// Adds no fields; the cast below throws InvalidCastException if e is not a
        /// DBSchema.UserlistTag's sibling type DBSchema.UserSpecificData.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var _e = (global::DBSchema.UserSpecificData)e;
                base.FillAutomatically(_e);
            }
        }
    }
}
