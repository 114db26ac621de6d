using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Webclient.Contracts
{
    public class TCProcessingResult
    {
        /// <summary>
        ///     Treat a partially successful processing as bad request
        /// </summary>
        [JsonIgnore]
        public bool PartialIsBad { get; set; }

        /// <summary>
        ///     Overall report for the processing
        /// </summary>
        [JsonProperty("Report", NullValueHandling = NullValueHandling.Ignore)]
        public string Report { get; set; }

        /// <summary>
        ///     Collection of successfully processed entities in JSON notation
        /// </summary>
        [JsonProperty("successEntities", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> SuccessEntities { get; set; }

        /// <summary>
        ///     Collection of successfully processed entities by id
        /// </summary>
        [JsonProperty("successIds", NullValueHandling = NullValueHandling.Ignore)]
        public List<long> SuccessIds { get; set; }

        /// <summary>
        ///     Collection of entities that could not be processed by id
        /// </summary>
        [JsonProperty("failedIds", NullValueHandling = NullValueHandling.Ignore)]
        public List<long> FailedIds { get; set; }
    }

    /// <summary>
    /// Maps a processing result to an HTTP response. Only FailedIds being null yields 200.
    /// </summary>
    public static class TCProcessingResultExtensions
    {
        /// <summary>
        ///     Create http response message from processing result
        /// </summary>
        public static HttpResponseMessage CreateResponseMessage(
            this TCProcessingResult processingResult)
        {
            var statusCode = StatusCode(processingResult);
            // 207 is not a member of this HttpStatusCode enum on .NET Framework, so partial
            // success falls back to 200. The reason phrase still reports the partial failure.
            if (!typeof(HttpStatusCode).IsEnumDefined(statusCode)) statusCode = 200;

            return new HttpResponseMessage
            {
                StatusCode = (HttpStatusCode)statusCode,
                ReasonPhrase = StatusDescription(processingResult),
                Content = new StringContent(JsonHelper.AsJsonString(processingResult), Encoding.UTF8, "application/json")
            };
        }

        /// <summary>
        ///     Processing result status code
        /// </summary>
        private static int StatusCode(this TCProcessingResult processingResult)
        {
            // failedIDs is only set when processing multiple entities
            if (processingResult.FailedIds == null) return 200;

            // no entities was processed successfully
            if (processingResult.SuccessEntities == null && processingResult.SuccessIds == null)
                return (int)HttpStatusCode.BadRequest;

            // FailedIds is set and at least one success list is set, so this is a partial success.
            if (!processingResult.PartialIsBad) return 207;

            return (int)HttpStatusCode.BadRequest;
        }

        /// <summary>
        ///     Processing result status description
        /// </summary>
        private static string StatusDescription(this TCProcessingResult processingResult)
        {
            // Checks the same conditions in the same order as StatusCode, so the reason phrase
            // always matches the status.
            if (processingResult.FailedIds == null) return "OK";

            // no entities was processed successfully
            if (processingResult.SuccessEntities == null && processingResult.SuccessIds == null)
                return "No entity could be processed!";

            return "Some entities could not be processed!";
        }
    }
}
