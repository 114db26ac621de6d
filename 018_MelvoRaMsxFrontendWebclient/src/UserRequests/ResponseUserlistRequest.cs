using Newtonsoft.Json;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    /// <summary>
    /// Response Userlist Request.
    /// </summary>
    public class ResponseUserlistRequest : ResponseUserRequest
    {
        /// <summary>
        /// Holds the list type name (black or white) taken from the command's enum.
        /// </summary>
        public string UserlistType { get; set; }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Action { get; set; }


        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; set; }
    }
}
