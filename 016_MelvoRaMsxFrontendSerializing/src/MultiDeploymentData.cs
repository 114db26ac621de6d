/*
 * Holds the tenant and server IDs to act on, as JSON arrays. Both lists start empty rather than
 * null on a new instance.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Serializing
{
    [JsonObject]
    public class MultiDeploymentData
    { 
      [JsonProperty("TenantIds")]   public List<long> TenantIds { get; set; } = new List<long>();
      [JsonProperty("ServerIds")]   public List<long> ServerIds { get; set; } = new List<long>();
    }
}
