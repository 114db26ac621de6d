/*
 * Per-field switches that stop ExportToGeminiObject from writing the matching field into the
 * database entity. DeactivateAllPoco2Gemini sets every switch, so a caller can then clear only the
 * fields it wants written. Because they are JsonIgnore, the switches are not part of the
 * serialized form.
 */
namespace TC.Poco
{
    using System.Diagnostics.CodeAnalysis;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;
    
    public partial class CryptChannelMap
    {
        [JsonIgnore]
        protected bool Pattern_Poco2Gemini_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool KeyID_Poco2Gemini_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool Priority_Poco2Gemini_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool Disabled_Poco2Gemini_Ignore {get; set;}
        
        /// <summary>
        /// Turns off export for all six scalar fields. It does not change ExportReferenceHandling,
        /// so the Job link still follows that map.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            Pattern_Poco2Gemini_Ignore = true;
            KeyID_Poco2Gemini_Ignore = true;
            Priority_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Disabled_Poco2Gemini_Ignore = true;
        }
    }
}
