/*
 * Supplies database connections for a single-tenant setup from two sources. The single-tenant
 * reader serves the user, admin, reviewer, statistics, user-list, clerk and licensing databases,
 * and the web-client configuration serves tasks, config and object access. Reader-backed getters
 * call Refresh and then check the connection string before returning it. A missing value is
 * handled in one of three ways: most getters throw, the user-list getter returns null, and the
 * config getter falls back to the web-client database.
 */
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Databases
{
    public class TokenTypeSingleDatabaseConfiguration : AbstractDatabaseConfiguration
    {
        /// <summary>
        /// Passed as the first argument of every ExceptionServerError thrown here, to label where
        /// the failure came from.
        /// </summary>
        private const string DOMAIN = "Database Configuration for single tenant";
        private readonly SingleTenantDatabaseConfigurationReader _configurationReader;

        public TokenTypeSingleDatabaseConfiguration(ICurrentUserService currentUserService, WebClientConfiguration configurationWebClient, SingleTenantDatabaseConfigurationReader configurationReader)
            : base(currentUserService, configurationWebClient, configurationReader)
        {
            _configurationReader = configurationReader;
        }

        public override DatabaseConnection GetDatabaseConnectionStringUser()
        {
            // Refresh runs on every request, before the property is read, so this class holds no
            // connection between calls.
            _configurationReader.Refresh();

            var value = _configurationReader.DatabaseConnectionStringUser;

            // The null-conditional covers both a missing connection object and a missing string;
            // either of these, or a whitespace-only string, ends in ExceptionServerError.
            if (string.IsNullOrWhiteSpace(value?.ConnectionString))
            {
                throw new ExceptionServerError(DOMAIN, "Invalid connection string for User Quarantine database");
            }

            return value;
        }

        public override DatabaseConnection GetDatabaseConnectionStringAdmin()
        {
            _configurationReader.Refresh();

            var value = _configurationReader.DatabaseConnectionStringAdmin;

            if (string.IsNullOrWhiteSpace(value?.ConnectionString))
            {
                throw new ExceptionServerError(DOMAIN, "Invalid connection string for Admin Quarantine database");
            }

            return value;
        }

        public override DatabaseConnection GetDatabaseConnectionStringReviewer()
        {
            _configurationReader.Refresh();

            var value = _configurationReader.DatabaseConnectionStringReviewer;

            if (string.IsNullOrWhiteSpace(value?.ConnectionString))
            {
                throw new ExceptionServerError(DOMAIN, "Invalid connection string for Reviewer Quarantine database");
            }

            return value;
        }

        public override DatabaseConnection GetDatabaseConnectionStringStatistics()
        {
            _configurationReader.Refresh();

            var value = _configurationReader.DatabaseConnectionStringStatistics;

            if (string.IsNullOrWhiteSpace(value?.ConnectionString))
            {
                throw new ExceptionServerError(DOMAIN, "Invalid connection string for Statistics database");
            }

            return value;
        }

        public override DatabaseConnection GetDatabaseConnectionStringTasks()
        {
            // Tasks come straight from the web-client database, with no Refresh and no check, so a
            // blank value is returned as it is.
            return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
        }

        public override DatabaseConnection GetDatabaseConnectionStringConfig()
        {
            var value = ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringConfig;

            // A missing or blank Config connection falls back to the web-client database
            // connection, which is returned unchecked.
            if (string.IsNullOrWhiteSpace(value?.ConnectionString))
            {
                return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
            }

            return value;
        }

        public override DatabaseConnection GetDatabaseConnectionStringUserlist()
        {
            _configurationReader.Refresh();

            var value = _configurationReader.DatabaseConnectionStringUserlist;

            // Unlike the other reader-backed getters, a missing user list is not an error and null
            // is returned; because IsNullOrEmpty is used here, a whitespace-only string is
            // returned rather than treated as missing.
            if (string.IsNullOrEmpty(value?.ConnectionString))
            {
                return null;
            }

            return value;
        }

        public override DatabaseConnection GetDatabaseConnectionStringObjAccess()
        {
            // Object access shares the tasks source: the web-client database, returned without
            // checks.
            return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
        }

        public override DatabaseConnection GetDatabaseConnectionStringClerk()
        {
            _configurationReader.Refresh();

            var value = _configurationReader.DatabaseConnectionStringClerk;

            if (string.IsNullOrWhiteSpace(value?.ConnectionString))
            {
                throw new ExceptionServerError(DOMAIN, "Invalid connection string for Clerk database");
            }

            return value;
        }

        public override DatabaseConnection GetDatabaseConnectionStringLicensing()
        {
            _configurationReader.Refresh();

            var value = _configurationReader.DatabaseConnectionStringLicensing;

            if (string.IsNullOrWhiteSpace(value?.ConnectionString))
            {
                throw new ExceptionServerError(DOMAIN, "Invalid connection string for Licensing database");
            }

            return value;
        }
    }
}
