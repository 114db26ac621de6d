namespace MelvoRa.Msx.Directory.TokenValidation
{
    using Newtonsoft.Json;

    /// <summary>
    /// App context as provided or submitted by the Azure App.
    /// </summary>
    public class CallbackAppContext
    {
        /// <summary>
        /// JSON names are short claim keys that differ from the C# property names, so renaming a
        /// property does not change the mapping, but changing the attribute does.
        /// </summary>
        [JsonProperty("oid")]
        public string ObjectId { get; set; }

        [JsonProperty("upn")]
        public string UPN { get; set; }
    }

    /// <summary>
    /// App context as provided or submitted by the Outlook client.
    /// </summary>
    public class ExchangeAppContext
    {
        [JsonProperty("msexchuid")]
        public string ExchangeUid { get; set; }

        /// <summary>
        /// Without JsonProperty this binds by property name; Newtonsoft matches names
        /// case-insensitively on read.
        /// </summary>
        public string Version { get; set; }

        [JsonProperty("amurl")]
        public string MetadataUrl { get; set; }
    }
}
