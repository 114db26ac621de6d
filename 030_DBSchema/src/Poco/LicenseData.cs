/*
 * Copies three license byte arrays between a LicenseData storage entity and a JSON-serializable
 * object. FillAutomatically reads them in, and ExportToGeminiObject writes back the ones that are
 * not null. Per-field Ignore flags let a subclass skip any array in either direction, and the type
 * declares no references or protected members.
 */
using System;
using DBSchema;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace DBSchema.Poco
{
    public class LicenseData : SellenorDBEntity
    {
        /// <summary>
        /// Newtonsoft.Json writes byte arrays as Base64 strings, and a null array is left out.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Byte[] MainLicense;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Byte[] AdditionalLicense;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Byte[] OEMLicense;

        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, Boolean noid)
        {
            // Throws InvalidCastException for any entity that is not a LicenseData.
            DBSchema.LicenseData entity = (DBSchema.LicenseData)e;

            base.FillAutomatically(entity, noid);

            // Each array is copied in even when it is null, replacing any value set before.
            if (!this.MainLicense_Gemini2Poco_Ignore)
            {
                this.MainLicense = entity.MainLicense;
            }
            if (!this.AdditionalLicense_Gemini2Poco_Ignore)
            {
                this.AdditionalLicense = entity.AdditionalLicense;
            }
            if (!this.OEMLicense_Gemini2Poco_Ignore)
            {
                this.OEMLicense = entity.OEMLicense;
            }
        }

        /// <summary>
        /// Empty because no field here needs protection; UnprotectAutomatically is empty for the
        /// same reason.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }

        #region Gemini2Poco

        [JsonIgnore]
        protected Boolean MainLicense_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AdditionalLicense_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean OEMLicense_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// After this call a fill reads only base-class data.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.MainLicense_Gemini2Poco_Ignore = true;
            this.AdditionalLicense_Gemini2Poco_Ignore = true;
            this.OEMLicense_Gemini2Poco_Ignore = true;
        }

        #endregion Gemini2Poco

        #region Poco2Gemini

        [JsonIgnore]
        protected Boolean MainLicense_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean AdditionalLicense_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected Boolean OEMLicense_Poco2Gemini_Ignore { get; set; }

        protected void DeactivateAllPoco2Gemini()
        {
            this.MainLicense_Poco2Gemini_Ignore = true;
            this.AdditionalLicense_Poco2Gemini_Ignore = true;
            this.OEMLicense_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// A null array is skipped and leaves the stored license as it is, while a non-null empty
        /// array is written and replaces it.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            DBSchema.LicenseData geminiObject = (DBSchema.LicenseData)entity;

            base.ExportToGeminiObject(geminiObject);

            if (!this.MainLicense_Poco2Gemini_Ignore && this.MainLicense != null)
            {
                geminiObject.MainLicense = this.MainLicense;
            }
            if (!this.AdditionalLicense_Poco2Gemini_Ignore && this.AdditionalLicense != null)
            {
                geminiObject.AdditionalLicense = this.AdditionalLicense;
            }
            if (!this.OEMLicense_Poco2Gemini_Ignore && this.OEMLicense != null)
            {
                geminiObject.OEMLicense = this.OEMLicense;
            }
        }
	    #endregion Poco2Gemini

	    /// <summary>
	    /// No references are declared, so only the base class's referenced objects are exported.
	    /// </summary>
	    public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
	    {
	        DBSchema.LicenseData geminiObject = (DBSchema.LicenseData)entity;
	        
			base.ExportReferencedObjects(ctx, geminiObject);
		}

        /// <summary>
        /// Reference form of LicenseData; it carries no license bytes, only what the base reference
        /// type fills.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                DBSchema.LicenseData entity = (DBSchema.LicenseData)e;

                base.FillAutomatically(entity);
            }
            
        }

    }
}
