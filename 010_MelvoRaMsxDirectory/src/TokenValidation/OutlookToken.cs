/*
 * Data classes shaped for Newtonsoft.Json to fill from Exchange authentication metadata: the
 * metadata holds an array of keys, and each key carries a thumbprint object and a typed value
 * object. Properties without a JsonProperty attribute bind by their own name, which Json.NET
 * matches case-insensitively by default.
 */
namespace MelvoRa.Msx.Directory.TokenValidation
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    using Newtonsoft.Json;

    /// <summary>
    /// Exchange auth metadata.
    /// </summary>
    public class ExchangeAuthMetadata
    {
        public string Id { get; set; }

        public string Version { get; set; }

        public string Name { get; set; }

        public string Realm { get; set; }

        public string ServiceName { get; set; }

        public string Issuer { get; set; }

        public string[] AllowedAudiences { get; set; }

        public ExchangeKey[] Keys { get; set; }
    }

    /// <summary>
    /// Exchange key.
    /// </summary>
    public class ExchangeKey
    {
        public string Usage { get; set; }

        /// <summary>
        /// Bound to the lowercase JSON member keyinfo rather than to the property name.
        /// </summary>
        [JsonProperty("keyinfo")]
        public ExchangeKeyInfo KeyInfo { get; set; }

        [JsonProperty("keyvalue")]
        public ExchangeKeyValue KeyValue { get; set; }
    }

    /// <summary>
    /// Exchange key info.
    /// </summary>
    public class ExchangeKeyInfo
    {
        /// <summary>
        /// Filled from the JSON member x5t.
        /// </summary>
        [JsonProperty("x5t")]
        public string Thumbprint { get; set; }
    }

    /// <summary>
    /// Exchange key value.
    /// </summary>
    public class ExchangeKeyValue
    {
        public string Type { get; set; }

        public string Value { get; set; }
    }
}
