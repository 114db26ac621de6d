/*
 * Four subclasses of AbstractDatabaseConfiguration each decide, for one token type, which
 * DatabaseConnection answers each kind of database request, or refuse the request by throwing. The
 * Config, Master and Server variants return connections read from the WebClientConfiguration held
 * by the base class. For requests they cannot serve, they throw ExceptionBadTokenType, naming
 * their own token type first and the required one second. The Default variant throws
 * ExceptionNotImplemented for every request. The Config-connection lookup is identical in the
 * three serving classes: if no usable Config connection string is set, it falls back to the web
 * client database.
 */
using Autofac;

using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

using static ObjAccess.Root;


namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Databases
{
    /// <summary>
    /// Serves only the Tasks and Config requests; every other request throws, requiring either
    /// Tenant or Master depending on the request.
    /// </summary>
    public class TokenTypeConfigDatabaseConfiguration : AbstractDatabaseConfiguration
    {
        /// <summary>
        /// Records the token type this class stands for, the same value passed as the first
        /// argument of every ExceptionBadTokenType thrown below.
        /// </summary>
        private const TokenType TokenType = ObjAccess.Root.TokenType.Config;
        /// <summary>
        /// Holds no state of its own; the three dependencies go to the base class, which exposes
        /// ConfigurationWebClient to the overrides.
        /// </summary>
        public TokenTypeConfigDatabaseConfiguration(
            ICurrentUserService currentUserService,
            WebClientConfiguration configurationWebClient,
            MultiTenantDatabaseConfigurationReader multiTenantDatabaseConfigurationReader) : base(currentUserService, configurationWebClient, multiTenantDatabaseConfigurationReader)
        {
        }
        /// <summary>
        /// The second exception argument is the token type the request needs. In this class User,
        /// Reviewer, Userlist, ObjAccess, Clerk and Licensing name Tenant, while Admin and
        /// Statistics name Master.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringUser()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Config, ObjAccess.Root.TokenType.Tenant);
        }
        /// <summary>
        /// Admin access needs a Master token, so a Config token is rejected here.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringAdmin()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Config, ObjAccess.Root.TokenType.Master);
        }
        public override DatabaseConnection GetDatabaseConnectionStringReviewer()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Config, ObjAccess.Root.TokenType.Tenant);
        }
        /// <summary>
        /// Statistics, like Admin, is tied to Master rather than Tenant.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringStatistics()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Config, ObjAccess.Root.TokenType.Master);
        }

        /// <summary>
        /// Returned as configured, with no blank check, so whatever the web client entry holds,
        /// null included, reaches the caller unchanged.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringTasks()
        {
            return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
        }

        public override DatabaseConnection GetDatabaseConnectionStringConfig()
        {

            // Only DatabaseConnectionStringConfig is null-guarded below; a null
            // DatabaseConfiguration would throw NullReferenceException here.
            var databaseConnectionStringConfig = ConfigurationWebClient
                .DatabaseConfiguration
                .DatabaseConnectionStringConfig;

            // The null-conditional covers both a missing connection object and a missing string.
            // For example, a ConnectionString of "   " or a null DatabaseConnectionStringConfig
            // both make the test true and yield the web client database instead.
            if (string.IsNullOrWhiteSpace(databaseConnectionStringConfig?.ConnectionString))
                return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

            // Reached only when the Config entry has a non-blank ConnectionString, so a dedicated
            // Config database takes precedence over the shared one.
            return databaseConnectionStringConfig;
        }

        /// <summary>
        /// The remaining requests are tenant-scoped, so all of them demand a Tenant token.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringUserlist()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Config, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringObjAccess()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Config, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringClerk()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Config, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringLicensing()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Config, ObjAccess.Root.TokenType.Tenant);
        }
    }

    /// <summary>
    /// Every override throws ExceptionNotImplemented, so no connection is ever returned through
    /// this class whatever the request.
    /// </summary>
    public class TokenTypeDefaultDatabaseConfiguration : AbstractDatabaseConfiguration
    {
        /// <summary>
        /// Passes its dependencies to the base class; only the base member CurrenTokenType is read
        /// afterwards, in the error messages.
        /// </summary>
        public TokenTypeDefaultDatabaseConfiguration(
            ICurrentUserService currentUserService,
            WebClientConfiguration configurationWebClient,
            MultiTenantDatabaseConfigurationReader multiTenantDatabaseConfigurationReader) : base(currentUserService, configurationWebClient, multiTenantDatabaseConfigurationReader)
        {
        }

        public override DatabaseConnection GetDatabaseConnectionStringUser()
        {
            // The message interpolates CurrenTokenType at the moment of the call, so it reports
            // the token type the base class holds then, not a fixed value.
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }

        public override DatabaseConnection GetDatabaseConnectionStringAdmin()
        {
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }

        public override DatabaseConnection GetDatabaseConnectionStringReviewer()
        {
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }

        public override DatabaseConnection GetDatabaseConnectionStringStatistics()
        {
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }

        public override DatabaseConnection GetDatabaseConnectionStringTasks()
        {
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }

        public override DatabaseConnection GetDatabaseConnectionStringConfig()
        {
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }

        public override DatabaseConnection GetDatabaseConnectionStringUserlist()
        {
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }

        public override DatabaseConnection GetDatabaseConnectionStringObjAccess()
        {
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }

        public override DatabaseConnection GetDatabaseConnectionStringClerk()
        {
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }

        public override DatabaseConnection GetDatabaseConnectionStringLicensing()
        {
            throw new ExceptionNotImplemented($"Token type {this.CurrenTokenType} is not implemented");
        }
    }

    /// <summary>
    /// Answers Admin, Statistics, Tasks and Config; the tenant-scoped requests throw, naming Tenant
    /// as the required type.
    /// </summary>
    public class TokenTypeMasterDatabaseConfiguration : AbstractDatabaseConfiguration
    {
        /// <summary>
        /// Matches the first argument of each ExceptionBadTokenType thrown in this class.
        /// </summary>
        private const TokenType TokenType = ObjAccess.Root.TokenType.Master;
        public TokenTypeMasterDatabaseConfiguration(
            ICurrentUserService currentUserService,
            WebClientConfiguration configurationWebClient,
            MultiTenantDatabaseConfigurationReader multiTenantDatabaseConfigurationReader) : base(currentUserService, configurationWebClient, multiTenantDatabaseConfigurationReader)
        {
        }

        /// <summary>
        /// User access needs a Tenant token, which a Master token does not satisfy.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringUser()
        {
            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Master, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringAdmin()
        {
            // Admin, Statistics and Tasks all resolve to the same web client database entry, with
            // no blank-string fallback.
            return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
        }

        public override DatabaseConnection GetDatabaseConnectionStringReviewer()
        {
            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Master, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringStatistics()
        {
            return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
        }

        public override DatabaseConnection GetDatabaseConnectionStringTasks()
        {
            return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
        }

        public override DatabaseConnection GetDatabaseConnectionStringConfig()
        {

            // Same lookup as in the Config class, applied to Master tokens.
            var databaseConnectionStringConfig = ConfigurationWebClient
                .DatabaseConfiguration
                .DatabaseConnectionStringConfig;

            // A null or whitespace Config string falls back to the web client database; otherwise
            // the dedicated Config connection wins.
            if (string.IsNullOrWhiteSpace(databaseConnectionStringConfig?.ConnectionString))
                return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

            return databaseConnectionStringConfig;
        }

        /// <summary>
        /// Userlist, ObjAccess, Clerk and Licensing are tenant-scoped, so each rejects a Master
        /// token naming Tenant.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringUserlist()
        {
            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Master, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringObjAccess()
        {
            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Master, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringClerk()
        {
            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Master, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringLicensing()
        {
            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Master, ObjAccess.Root.TokenType.Tenant);
        }
    }


    /// <summary>
    /// Mirrors the Config-token class request for request: only Tasks and Config are served, Admin
    /// and Statistics demand Master, and the rest demand Tenant.
    /// </summary>
    public class TokenTypeServerDatabaseConfiguration : AbstractDatabaseConfiguration
    {
        /// <summary>
        /// Matches the first argument of every ExceptionBadTokenType thrown in this class.
        /// </summary>
        private const TokenType TokenType = ObjAccess.Root.TokenType.Server;
        public TokenTypeServerDatabaseConfiguration(
            ICurrentUserService currentUserService,
            WebClientConfiguration configurationWebClient,
            MultiTenantDatabaseConfigurationReader multiTenantDatabaseConfigurationReader) : base(currentUserService, configurationWebClient, multiTenantDatabaseConfigurationReader)
        {
        }
        /// <summary>
        /// A Server token cannot reach tenant user data; the exception names Tenant as required.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringUser()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Server, ObjAccess.Root.TokenType.Tenant);
        }
        public override DatabaseConnection GetDatabaseConnectionStringAdmin()
        {

            // Admin access is reserved for Master tokens, so Server is rejected.
            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Server, ObjAccess.Root.TokenType.Master);
        }
        public override DatabaseConnection GetDatabaseConnectionStringReviewer()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Server, ObjAccess.Root.TokenType.Tenant);
        }
        public override DatabaseConnection GetDatabaseConnectionStringStatistics()
        {

            // Statistics is likewise bound to Master.
            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Server, ObjAccess.Root.TokenType.Master);
        }

        public override DatabaseConnection GetDatabaseConnectionStringTasks()
        {
            // Tasks goes straight to the web client database, with no check for a blank entry.
            return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
        }

        public override DatabaseConnection GetDatabaseConnectionStringConfig()
        {

            // Only a null or blank Config string triggers the fallback; a null
            // DatabaseConfiguration would still throw.
            var databaseConnectionStringConfig = ConfigurationWebClient
                .DatabaseConfiguration
                .DatabaseConnectionStringConfig;

            // For example, an empty ConnectionString makes IsNullOrWhiteSpace true, and the web
            // client database is returned.
            if (string.IsNullOrWhiteSpace(databaseConnectionStringConfig?.ConnectionString))
                return ConfigurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

            return databaseConnectionStringConfig;
        }

        /// <summary>
        /// Tenant-scoped requests below all reject a Server token, naming Tenant.
        /// </summary>
        public override DatabaseConnection GetDatabaseConnectionStringUserlist()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Server, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringObjAccess()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Server, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringClerk()
        {

            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Server, ObjAccess.Root.TokenType.Tenant);
        }

        public override DatabaseConnection GetDatabaseConnectionStringLicensing()
        {

            // Licensing, the last request kind, is also tenant-scoped and throws like the others.
            throw new ExceptionBadTokenType(ObjAccess.Root.TokenType.Server, ObjAccess.Root.TokenType.Tenant);
        }
    }
}
