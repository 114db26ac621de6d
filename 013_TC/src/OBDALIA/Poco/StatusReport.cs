using TC;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace OBDALIA.Poco
{
    using TC.Poco;
	#region BASE CLASS

    /// <summary>
    /// The base class for Poco.StatusReport. You may overwite all methods for your own purpose.
    /// </summary>
	public class StatusReport : SellenorDBEntityTC
	{

        // MEMBERS
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Success;
        
		/// <summary>
		/// HTML Report text as result of Check execution
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public  string HtmlReport;
        

        
        // FILL
        
        /// <summary>
        /// This method automatically copies identical properties from the Gemini object to the POCO object.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
	        // The cast throws InvalidCastException unless e is a TC.StatusReport. Base
	        // fields are filled first.
	        var entity = (TC.StatusReport)e;
            base.FillAutomatically(entity, noid);
            
            // Both members are copied unless their ignore flag is set. A null Success or
            // HtmlReport is copied as null.
            if (!Success_Gemini2Poco_Ignore) Success = entity.Success;
            if (!HtmlReport_Gemini2Poco_Ignore) HtmlReport = entity.HtmlReport;
            

            
		}

        // PROTECT

        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
        }

        /// <summary>
        /// Both protect overrides do nothing, since this type holds no referenced objects.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
        }

        // IGNORE FLAGS: GEMINI TO POCO

        [JsonIgnore]
        protected bool Success_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool HtmlReport_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets both flags, so a caller can re-enable just one of them.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Success_Gemini2Poco_Ignore = true;
            HtmlReport_Gemini2Poco_Ignore = true;
        }

        // IGNORE FLAGS: POCO TO GEMINI

        [JsonIgnore]
        protected bool Success_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool HtmlReport_Poco2Gemini_Ignore { get; set; }

        protected void DeactivateAllPoco2Gemini()
        {
            Success_Poco2Gemini_Ignore = true;
            HtmlReport_Poco2Gemini_Ignore = true;
        }
		
        /// <summary>
        /// This method automatically copies identical properties from the POCO object to the Gemini object.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var gemini = (TC.StatusReport)entity;
            base.ExportToGeminiObject(gemini);

            // Null members are skipped, so a missing Success leaves the entity's value unchanged.
            // An empty HtmlReport string, unlike null, is written.
            if (!Success_Poco2Gemini_Ignore && Success != null) gemini.Success = Success.Value;
            if (!HtmlReport_Poco2Gemini_Ignore && HtmlReport != null) gemini.HtmlReport = HtmlReport;
            

        }

        /// <summary>
        /// Exports all bound referenced objects.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // Only base references are exported, because StatusReport has none of its own.
            var gemini = (TC.StatusReport)entity;
            base.ExportReferencedObjects(ctx, gemini);
            
                
        }
        
        #region / REFERENCE

        /// <summary>
        /// Adds no members. It does only the type check and the base fill.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var entity = (TC.StatusReport)e;
                base.FillAutomatically(entity);            
            }
        }

        #endregion / REFERENCE

        
	}
	
	#endregion // BASE CLASS

}
