using FluentValidation.Internal;

namespace MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator
{
    /// <summary>
    /// Utility extensions to select specific rulesets for common Servers
    /// Can be combined with ValidationStrategyExtensions
    /// </summary>
    public static class ValidationStrategyExtensions
    {
        /// <summary>
        /// Use WebClient Server Ruleset
        /// to validate TenantConfiguration
        /// </summary>
        public static ValidationStrategy<T> IncludeRuleSetsForServerConfig<T>(this ValidationStrategy<T> validationStrategy)
        {
            // Ruleset names are plain strings and must match the names used where the rules are
            // declared; a misspelt name includes no rules and reports no error.
            return validationStrategy.IncludeRuleSets("Server");
        }
        
        /// <summary>
        /// Use WebClient SingleTenant-Tanent Ruleset
        /// to validate TenantConfiguration
        /// </summary>
        public static ValidationStrategy<T> IncludeRuleSetsForSingleTenantConfig<T>(this ValidationStrategy<T> validationStrategy)
        {
            // Selects the rules declared under the "Single" ruleset.
            return validationStrategy.IncludeRuleSets("Single");
        }
        
        /// <summary>
        /// Use WebClient MasterTenant-Tanent Ruleset
        /// to validate TenantConfiguration
        /// </summary>
        public static ValidationStrategy<T> IncludeRuleSetsForMasterConfig<T>(this ValidationStrategy<T> validationStrategy)
        {
            // Selects the rules declared under the "Master" ruleset.
            return validationStrategy.IncludeRuleSets("Master");
        }
        
        /// <summary>
        /// Use WebClient Tenant-Tanent Ruleset
        /// to validate TenantConfiguration
        /// </summary>
        public static ValidationStrategy<T> IncludeRuleSetsForTenantConfig<T>(this ValidationStrategy<T> validationStrategy)
        {
            // Selects the rules declared under the "Tenant" ruleset.
            return validationStrategy.IncludeRuleSets("Tenant");
        }

        /// <summary>
        /// Use WebClient ApiValidation Ruleset
        /// to validate TenantConfiguration
        /// </summary>
        public static ValidationStrategy<T> IncludeRuleSetsForApiValidation<T>(this ValidationStrategy<T> validationStrategy)
        {
            // Each call adds its ruleset to the strategy, so several of these extensions can be
            // chained to validate against more than one ruleset at once.
            return validationStrategy.IncludeRuleSets("ApiValidation");
        }
    }
}
