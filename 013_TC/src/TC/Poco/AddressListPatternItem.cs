using Newtonsoft.Json;

namespace TC.Poco
{
    /// <summary>
    /// Object holding the properties that combined identify an address list 
    /// </summary>
    public class AddressListPatternItem
    {
        /// <summary>
        /// Indicator for the address source
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ListItemType { get; set; }

        /// <summary>
        /// In case of external address: email address.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string EMailAddress { get; set; }

        /// <summary>
        /// In case of an item to be resolved via AD: the DN.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DistiguishedName { get; set; }

        /// <summary>
        /// In case of an item to be resolved via AD: the AD object ID.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ObjectGUID { get; set; }

        /// <summary>
        /// Optional: display name
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Optional: directory identifier
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DirectoryIdentifier { get; set; }

        /// <summary>
        /// Builds the same record that AddressListConverter.CreatePattern writes as text: the
        /// address doubles as display name, and the DN and GUID stay null. DirectoryIdentifier is
        /// not written to the pattern string, so it is lost on a round trip through
        /// AddressListConverter.
        /// </summary>
        internal static AddressListPatternItem FromEmailAddress(string email)
        {
            // ListItemType 4 is serialized as 04 in the pattern string.
            return new AddressListPatternItem()
            {
              ListItemType = 4,
              EMailAddress = email,
              DisplayName = email,
            };
        }
    }
}
