/*
 * Supplies every database connection for one tenant that is fixed at construction, whoever the
 * current user is. Each getter asks the multi-tenant reader afresh for that tenant's configuration
 * and returns one of its connections. Nothing is cached in this class, so each call reflects
 * whatever the reader returns at that moment.
 */
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Databases
{
    public class SpecificTenantDatabaseConfiguration : AbstractDatabaseConfiguration
    {
        private readonly string _tenantId;
        private readonly MultiTenantDatabaseConfigurationReader _configurationReader;

        public SpecificTenantDatabaseConfiguration(
            string tenantId,
            ICurrentUserService currentUserService,
            WebClientConfiguration configurationWebClient,
            MultiTenantDatabaseConfigurationReader configurationReader)
            : base(currentUserService, configurationWebClient, configurationReader)
        {
            // A blank tenant id is rejected up front because every later lookup uses it as the
            // only key into the reader.
            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(tenantId));
            }
            _tenantId = tenantId;
            _configurationReader = configurationReader;
        }

        public override DatabaseConnection GetDatabaseConnectionStringUser()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringUser;
        }

        public override DatabaseConnection GetDatabaseConnectionStringAdmin()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringAdmin;
        }

        public override DatabaseConnection GetDatabaseConnectionStringReviewer()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringReviewer;
        }

        public override DatabaseConnection GetDatabaseConnectionStringStatistics()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringStatistics;
        }

        /// <summary>
        /// Tasks requests are answered with the tenant's Config connection, the same one
        /// GetDatabaseConnectionStringConfig returns.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringTasks()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringConfig;
        }

        public override DatabaseConnection GetDatabaseConnectionStringConfig()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringConfig;
        }

        public override DatabaseConnection GetDatabaseConnectionStringUserlist()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringUserlist;
        }

        /// <summary>
        /// Object-access requests also resolve to the Config connection, so Tasks, Config and
        /// ObjAccess all share one connection.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringObjAccess()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringConfig;
        }

        public override DatabaseConnection GetDatabaseConnectionStringClerk()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringClerk;
        }

        public override DatabaseConnection GetDatabaseConnectionStringLicensing()
        {
            return GetDatabaseConfiguration().DatabaseConnectionStringLicensing;
        }

        /// <summary>
        /// Single path through which every getter fetches the tenant's configuration; how an
        /// unknown tenant id is handled is up to the reader.
        /// </summary>
        private TenantDatabaseConfiguration GetDatabaseConfiguration()
        {
            return _configurationReader.GetDatabaseConfiguration(_tenantId);
        }
    }
}
