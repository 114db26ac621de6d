using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Webclient.UserRequests
{
    /// <summary>
    /// Response Password Request.
    /// </summary>
    public class ResponsePasswordRequest : ResponseUserRequest
    {
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the password manager identifier.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PasswordManagerIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the password entry object identifier.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PasswordEntryObjectId { get; set; }

        /// <summary>
        /// Gets or sets the password manager object identifier.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PasswordManagerObjectId { get; set; }
    }
}
