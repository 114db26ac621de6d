/*
 * Base for the database configurations handed out per request: it holds the current-user service,
 * the web-client settings and one of two configuration readers, and leaves the per-role connection
 * lookups to subclasses. The shared methods cover the WebClient database, the change-log database
 * chosen by token type, cache invalidation routed by the MultiTenant setting, and turning a
 * TC.DBConnection into a usable connection. Which reader field is set depends on the constructor a
 * subclass calls, and the other field stays null.
 */
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using static ObjAccess.Root;
using TC;
using DatabaseConnection = MelvoRa.Gemini.ToolConfiguration.DatabaseConnection;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Databases
{
    public abstract class AbstractDatabaseConfiguration : IDatabaseConfiguration
    {
        /// <summary>
        /// Used by single-tenant subclasses; only the single-tenant reader is stored, so the
        /// multi-tenant reader field keeps its default null.
        /// </summary>
        protected AbstractDatabaseConfiguration(
            ICurrentUserService currentUserService,
            WebClientConfiguration configurationWebClient,
            SingleTenantDatabaseConfigurationReader singleTenantDatabaseConfigurationReader)
        {
            _singleTenantDatabaseConfigurationReader = singleTenantDatabaseConfigurationReader;
            CurrentUserService = currentUserService;
            ConfigurationWebClient = configurationWebClient;
        }
        /// <summary>
        /// Used by multi-tenant subclasses; only the multi-tenant reader is stored here.
        /// </summary>
        protected AbstractDatabaseConfiguration(
            ICurrentUserService currentUserService,
            WebClientConfiguration configurationWebClient,
            MultiTenantDatabaseConfigurationReader multiTenantDatabaseConfigurationReader)
        {
            _multiTenantDatabaseConfigurationReader = multiTenantDatabaseConfigurationReader;
            CurrentUserService = currentUserService;
            ConfigurationWebClient = configurationWebClient;
        }
        protected ICurrentUserService CurrentUserService { get; }
        protected WebClientConfiguration ConfigurationWebClient { get; }
        /// <summary>
        /// Asks the current-user service on every access, so the token type follows whatever user
        /// the service reports at that moment.
        /// </summary>
        protected TokenType CurrenTokenType => CurrentUserService.GetCurrentUser().GetTokenType();
        private readonly MultiTenantDatabaseConfigurationReader _multiTenantDatabaseConfigurationReader;
        private readonly SingleTenantDatabaseConfigurationReader _singleTenantDatabaseConfigurationReader;

        /// <summary>
        /// Passed as the domain of both ExceptionServerError throws here and available to
        /// subclasses for their own errors.
        /// </summary>
        protected const string Domain = "Database Configuration";

        public abstract DatabaseConnection GetDatabaseConnectionStringUser();
        public abstract DatabaseConnection GetDatabaseConnectionStringAdmin();
        public abstract DatabaseConnection GetDatabaseConnectionStringReviewer();
        public abstract DatabaseConnection GetDatabaseConnectionStringStatistics();
        public abstract DatabaseConnection GetDatabaseConnectionStringTasks();
        public abstract DatabaseConnection GetDatabaseConnectionStringConfig();
        public abstract DatabaseConnection GetDatabaseConnectionStringUserlist();
        public abstract DatabaseConnection GetDatabaseConnectionStringObjAccess();
        public abstract DatabaseConnection GetDatabaseConnectionStringClerk();
        public abstract DatabaseConnection GetDatabaseConnectionStringLicensing();

        public DatabaseConnection GetDatabaseConnectionStringWebClientDB()
        {
            // An empty or whitespace WebClient connection string becomes a server error instead of
            // being returned as an unusable connection.
            var conn = ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
            if (string.IsNullOrWhiteSpace(conn.ConnectionString))
            {
                throw new ExceptionServerError(Domain, "Invalid connection string for WebClient database");
            }

            return conn;
        }

        public DatabaseConnection GetDatabaseConnectionStringChangeLog(ITokenRepresentation token)
        {
            // Tenant tokens get the Config connection of the token's tenant, read through the
            // multi-tenant reader and its cache; every other token type gets the WebClient
            // database from the settings, returned without the blank check done in
            // GetDatabaseConnectionStringWebClientDB.
            if (token.Type == TokenType.Tenant)
            {
                return _multiTenantDatabaseConfigurationReader.GetDatabaseConfiguration(token.Identifier)
                    .DatabaseConnectionStringConfig;
            }
            else
            {
                return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
            }
        }

        public void Invalidate()
        {
            // In multi-tenant mode only the current user's tenant is invalidated. In single-tenant
            // mode the reader clears its reload time, and the null-conditional call does nothing
            // when no single-tenant reader was supplied.
            if (ConfigurationWebClient.MultiTenant)
            {
                var currentUser = CurrentUserService.GetCurrentUser();
                _multiTenantDatabaseConfigurationReader.Invalidate(currentUser.TenantId);
            }
            else
            {
                _singleTenantDatabaseConfigurationReader?.Invalidate();
            }
        }

        public DatabaseConnection GetDatabaseConnection(TC.DBConnection db)
        {
            // Dynamic-server connections are refused in multi-tenant mode before any other step is
            // taken.
            if (ConfigurationWebClient.MultiTenant && db.UseDynamicServer)
            {
                throw new ExceptionServerError(Domain, "Not allowed to use dynamic server in WebClient connection");
            }

            // The connection is switched to the SQL client and then resolved against the
            // configured bridgehead and its DNS name. A resolution that yields a blank connection
            // string becomes a server error naming the DBConnection's display name.
            db.SetUseSQLClient(true);
            var bridgehead = ConfigurationWebClient.RemotingConfiguration.BridgeHead;
            var dnsName = NetworkingHelper.GetDnsName(bridgehead);

            DatabaseConnection conn = db.GetResolvedConnection(bridgehead, dnsName);
            if (string.IsNullOrWhiteSpace(conn.ConnectionString))
            {
                throw new ExceptionServerError(
                    Domain,
                    $"Invalid connection string in DBConnection '{db.DisplayName}'");
            }

            return conn;
        }
    }
}
