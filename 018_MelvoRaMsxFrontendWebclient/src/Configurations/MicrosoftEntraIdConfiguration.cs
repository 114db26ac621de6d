namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    /// <summary>
    /// This class holds all configuration data for Microsoft EntraId.
    /// </summary>
    public class MicrosoftEntraIdConfiguration
    {
        /// <summary>
        /// The ClientId of the registered Enterprise application.
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// The Client secret key.
        /// </summary>
        public string ClientSecretKey { get; set; }
        
        /// <summary>
        /// The Client Timeout in seconds
        /// </summary>
        public int ClientTImeout { get; set; }

        /// <summary>
        /// The PowerShellClientId which is always available.
        /// </summary>
        public string PowerShellClientId { get; set; }

        /// <summary>
        /// The Microsoft EntraID tenant id.
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// The ldif configuration field to query data for.
        /// </summary>
        public string IdentifierLdifField { get; set; }

        /// <summary>
        /// How deep should be looked into nested groups.
        /// </summary>
        public int GroupSearchDepth { get; set; }
        
        /// <summary>
        /// Additional Filter for the group search.
        /// </summary>
        public string FilterContacts { get; set; }
        
        /// <summary>
        /// Additional filter for the group search.
        /// </summary>
        public string FilterGroups { get; set; }

        /// <summary>
        /// Additional filter for the user search.
        /// </summary>
        public string FilterUsers { get; set; }
        
        /// <summary>
        /// Optional app for admin consent calls
        /// </summary>
        public string ConsentAppId { get; set; }

        /// <summary>
        /// Optional secret for admin consent calls
        /// </summary>
        public string ConsentAppSecretKey { get; set; }

    }
}
