/*
 * Carries the result of a quarantine request. Built from text, it holds raw JSON in Data; built
 * from an exception, it holds a Fault with that exception's message and stack trace.
 * Newtonsoft.Json leaves out Data and Fault when they are null, but writes Locations even when it
 * is null.
 */
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
    public class QuarantineStatus
    {
        public QuarantineStatus(string json_data)
        {
            Data = json_data;
        }

        public QuarantineStatus(System.Exception ex)
        {
            this.Fault = new Fault()
            {
                Message = ex.Message,
                StackTrace = ex.StackTrace
            };
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? Data;
        public System.Collections.Generic.List<string>? Locations;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Fault? Fault;
    }
}
