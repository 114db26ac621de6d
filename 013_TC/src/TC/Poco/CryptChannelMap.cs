/*
 * The stored fields of a crypt channel map, all nullable. With NullValueHandling.Ignore, a null
 * field is left out of the JSON. The other partials read null as "not supplied", so export skips
 * it. Job holds an embedded job object, while Job_Ref holds only a reference to one.
 */
#nullable enable

namespace TC.Poco
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;
    
    public partial class CryptChannelMap : SellenorDBEntityTC
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? Pattern;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? KeyID;

        /// <summary>
        /// CanCreate rejects a null Priority, although the type allows one.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Priority;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? Comment;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Disabled;

        /// <summary>
        /// The reference handling entry decides which of Job and Job_Ref is used, and normally only
        /// one of them is filled.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase? Job;
    
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject? Job_Ref;
    
    }
}
