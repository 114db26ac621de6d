/*
 * Reference form of a server, whose deployment fields are omitted from JSON when null; filling it
 * runs the base fill, then copies DisplayName.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
namespace TNT.Poco
{
    public partial class Server
    {
        public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
        {
            [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
            public long? DeploymentState;
            [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
            public string FailReason;
            [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
            public System.DateTime? LastDeployment;
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // Throws InvalidCastException when given an entity that is not a TNT.Server.
                TNT.Server s = (TNT.Server)e;
                base.FillAutomatically(s);
                DisplayName = s.DisplayName;
            }
        }
    }
}
