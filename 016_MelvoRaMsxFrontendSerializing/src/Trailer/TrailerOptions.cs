/*
 * A nullable flag that Json.NET omits from output while it is null.
 */
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing.Trailer
{
    public class TrailerOptions
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? DisallowDocumentChangeOnUse { get; set; }
    }
}
