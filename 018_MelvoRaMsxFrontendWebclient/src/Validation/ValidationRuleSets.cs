namespace MelvoRa.Msx.Frontend.Webclient.Validation
{
    /// <summary>
    /// Constants of rule sets to select validation rules.
    /// </summary>
    public static class ValidationRuleSets
    {
        /// <summary>
        /// The validation rule for a master configuration.
        /// </summary>
        public const string MasterConfig = "Master";

        /// <summary>
        /// The validation rule set for a server configuration.
        /// </summary>
        public const string Server = "Server";

        /// <summary>
        /// The validation rule set for a single tenant configuration.
        /// </summary>
        public const string SingleTenantConfig = "Single";

        /// <summary>
        /// The validation rule set for a tenant configuration.
        /// </summary>
        public const string TenantConfig = "Tenant";
    }
}
