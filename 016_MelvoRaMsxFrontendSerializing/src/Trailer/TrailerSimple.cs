/*
 * Holds optional trailer options; Json.NET omits them when null.
 */
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing.Trailer
{
    public class TrailerSimple
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerOptions Options { get; set;}
    }
}
