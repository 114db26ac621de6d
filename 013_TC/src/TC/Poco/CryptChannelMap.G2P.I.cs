/*
 * Per-field switches that stop FillAutomatically from copying the matching field from the database
 * entity into this object. DeactivateAllGemini2Poco sets every switch, so a caller can then clear
 * only the fields it wants read, as CryptChannelMap4UpdateMultiple does. The switches are marked
 * JsonIgnore, so they never travel with the serialized object.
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
        protected bool Pattern_Gemini2Poco_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool KeyID_Gemini2Poco_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool Priority_Gemini2Poco_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore {get; set;}
        
        [JsonIgnore]
        protected bool Disabled_Gemini2Poco_Ignore {get; set;}
        
        /// <summary>
        /// Sets all six switches, after which FillAutomatically copies none of the scalar fields.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Pattern_Gemini2Poco_Ignore = true;
            KeyID_Gemini2Poco_Ignore = true;
            Priority_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Disabled_Gemini2Poco_Ignore = true;
        }
    }
}
