/*
 * Supplies database connections for the tenant of the current user. Every getter goes through one
 * private helper that reads the current user's TenantId and asks the multi-tenant reader for that
 * tenant's configuration. As a result, one instance can serve different tenants as the current
 * user changes, and nothing is cached between calls.
 */
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Authentication;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Databases
{
    public class TokenTypeTenantDatabaseConfiguration : AbstractDatabaseConfiguration
    {
        private readonly MultiTenantDatabaseConfigurationReader _configurationReader;

        public TokenTypeTenantDatabaseConfiguration(ICurrentUserService currentUserService, 
            WebClientConfiguration configurationWebClient 
            , MultiTenantDatabaseConfigurationReader configurationReader)
            : base(currentUserService, configurationWebClient, configurationReader)
        {
            _configurationReader = configurationReader;
        }

        public override DatabaseConnection GetDatabaseConnectionStringUser()
        {
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringUser;
        }

        public override DatabaseConnection GetDatabaseConnectionStringAdmin()
        {
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringAdmin;
        }
        public override DatabaseConnection GetDatabaseConnectionStringReviewer()
        {
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringReviewer;
        }

        public override DatabaseConnection GetDatabaseConnectionStringStatistics()
        {
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringStatistics;
        }

        public override DatabaseConnection GetDatabaseConnectionStringTasks()
        {
            // Tasks are answered with the tenant's Config connection, as are Config and ObjAccess
            // requests.
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringConfig;
        }

        public override DatabaseConnection GetDatabaseConnectionStringConfig()
        {
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringConfig;
        }

        public override DatabaseConnection GetDatabaseConnectionStringUserlist()
        {
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringUserlist;
        }

        public override DatabaseConnection GetDatabaseConnectionStringObjAccess()
        {
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringConfig;
        }

        public override DatabaseConnection GetDatabaseConnectionStringClerk()
        {
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringClerk;
        }
        public override DatabaseConnection GetDatabaseConnectionStringLicensing()
        {
            return GetDatabaseConfigurationFromTenantConfig().DatabaseConnectionStringLicensing;
        }

        /// <summary>
        /// The user is fetched on each call and dereferenced without a null check, so a current
        /// user must be available whenever any getter runs.
        /// </summary>
        private TenantDatabaseConfiguration GetDatabaseConfigurationFromTenantConfig()
        {
            var user = CurrentUserService.GetCurrentUser();
            // Only the user's TenantId is used; the reader maps it to the full
            // TenantDatabaseConfiguration.
            return _configurationReader.GetDatabaseConfiguration(user.TenantId);
        }
    }
}
