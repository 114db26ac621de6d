using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Contracts
{
    /// <summary>
    /// Error body. Properties set to null are left out of the JSON.
    /// </summary>
    public class ResponseError : ResponseJson
    {
        /// <summary>
        ///     Error code
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorCode { get; set; }

        /// <summary>
        ///     Date when the error occurred
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Date { get; set; }

        /// <summary>
        ///     Status of the error as HTTP string
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string HttpStatusString { get; set; }

        /// <summary>
        ///     Longer description about the error
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Details { get; set; }

        /// <summary>
        ///     Possible stack trace of the error
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string StackTrace { get; set; }

        /// <summary>
        ///     Possible exception type
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ExceptionType { get; set; }

        /// <summary>
        ///     Dictionary of additional attributes
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public IReadOnlyDictionary<string, object> AdditionalData { get; set; }
    }
}
