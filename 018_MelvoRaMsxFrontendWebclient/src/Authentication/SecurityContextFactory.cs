/*
 * Builds initialized security contexts for five token types: single tenant, master, tenant, config
 * and server. Each factory method resolves the same seven collaborators from the injected service
 * provider and chooses a database connection. It then passes the tenant id, the token type and the
 * role, directory, read-only and password settings from the configuration into the SecurityContext
 * constructor, and returns the result of Init on that connection. Only the tenant path reads its
 * connection from the tenant record and forwards a cacheLoads flag; the others use the web client
 * database from the configuration. The keepLock argument is handed through unchanged, so the
 * caller decides whether the context holds its lock.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ObjAccess;
using static ObjAccess.Root;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Holds no state apart from the configuration snapshot, so one instance can serve any number
    /// of calls; each call builds a new context and resolves its services again.
    /// </summary>
    public class SecurityContextFactory : ISecurityContextFactory
    {
        /// <summary>
        /// Read once from the options monitor in the constructor, so configuration changes after
        /// construction are not seen by this instance.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly ILogger<SecurityContextFactory> _logger;
        /// <summary>
        /// Supplies the per-call collaborators; all seven are requested with GetRequiredService, so
        /// a missing registration throws when a context is created, not when the factory is built.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;

        public SecurityContextFactory(ILogger<SecurityContextFactory> logger, IServiceProvider serviceProvider, IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            _logger = logger;
            _serviceProvider = serviceProvider;
            _webClientConfiguration = webClientConfiguration.CurrentValue;
        }

        /// <summary>
        /// The tenant id is the fixed SingleTenantId from SecurityContextHelper and the token type
        /// is Single.
        /// </summary>
        public ISecurityContext CreateForSingleTenant(bool keepLock)
        {
            _logger?.LogDebug($"Create SecurityContext for Single Tenant");
            // Resolved on every call rather than kept in fields, so each context gets whatever
            // instances the provider returns at that moment.
            var logger = _serviceProvider.GetRequiredService<ILogger<SecurityContext>>();
            var tenantReaderService = _serviceProvider.GetRequiredService<ITenantReaderService>();
            var tenantPermissionFilterFactory = _serviceProvider.GetRequiredService<ITenantPermissionFilterFactory>();
            var currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
            var directoryInitParametersFactory = _serviceProvider.GetRequiredService<IDirectoryInitParametersFactory>();
            var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var resetSecurityContextOptionReader = _serviceProvider.GetRequiredService<IResetSecurityContextOptionReader>();

            // Single-tenant and master contexts both use the web client database named in the
            // configuration; they differ only in tenant id and token type.
            var databaseConnection = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

            // Init runs on the new instance before it is returned, so callers always receive the
            // context after initialization on this connection.
            return new SecurityContext(logger, _webClientConfiguration.RoleConfiguration, _webClientConfiguration.DirectoryConfiguration, directoryInitParametersFactory, currentUserService,
                tenantReaderService, tenantPermissionFilterFactory, currentRequestCache, resetSecurityContextOptionReader,
                keepLock, SecurityContextHelper.SingleTenantId, TokenType.Single, _webClientConfiguration.ReadOnly,
                _webClientConfiguration.RemotingConfiguration.AllAccessPassword)
                .Init(databaseConnection);
        }

        /// <summary>
        /// Same steps as the single-tenant method, but with MasterTenantId and TokenType.Master.
        /// </summary>
        public ISecurityContext CreateForMaster(bool keepLock)
        {
            _logger?.LogDebug($"Create SecurityContext for master");
            var logger = _serviceProvider.GetRequiredService<ILogger<SecurityContext>>();
            var tenantReaderService = _serviceProvider.GetRequiredService<ITenantReaderService>();
            var tenantPermissionFilterFactory = _serviceProvider.GetRequiredService<ITenantPermissionFilterFactory>();
            var currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
            var directoryInitParametersFactory = _serviceProvider.GetRequiredService<IDirectoryInitParametersFactory>();
            var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var resetSecurityContextOptionReader = _serviceProvider.GetRequiredService<IResetSecurityContextOptionReader>();

            var databaseConnection = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

            return new SecurityContext(logger, _webClientConfiguration.RoleConfiguration, _webClientConfiguration.DirectoryConfiguration, directoryInitParametersFactory, currentUserService,
                tenantReaderService, tenantPermissionFilterFactory, currentRequestCache, resetSecurityContextOptionReader,
                keepLock, SecurityContextHelper.MasterTenantId, TokenType.Master, _webClientConfiguration.ReadOnly, 
                _webClientConfiguration.RemotingConfiguration.AllAccessPassword)
                .Init(databaseConnection);
        }

        /// <summary>
        /// Unlike the other methods, the connection depends on the tenant: the tenant record is
        /// looked up first and its Database string is turned into a connection with
        /// GetDatabaseConnection.
        /// </summary>
        public ISecurityContext CreateForTenant(bool keepLock, string tenantId, bool cacheLoads)
        {
            _logger?.LogDebug("Create SecurityContext for tenant '{TenantId}'", tenantId);
            var logger = _serviceProvider.GetRequiredService<ILogger<SecurityContext>>();
            var tenantReaderService = _serviceProvider.GetRequiredService<ITenantReaderService>();
            var tenantPermissionFilterFactory = _serviceProvider.GetRequiredService<ITenantPermissionFilterFactory>();
            var currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
            var directoryInitParametersFactory = _serviceProvider.GetRequiredService<IDirectoryInitParametersFactory>();
            var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var resetSecurityContextOptionReader = _serviceProvider.GetRequiredService<IResetSecurityContextOptionReader>();

            // GetTenant is called with false as its second argument; the Database value of the
            // returned tenant serves as the connection string for this context.
            var databaseConnectionString = tenantReaderService.GetTenant(tenantId, false).Database;
            var databaseConnection = databaseConnectionString.GetDatabaseConnection();

            // cacheLoads reaches Init only on this path; the other four methods call the
            // one-argument Init.
            return new SecurityContext(logger, _webClientConfiguration.RoleConfiguration, _webClientConfiguration.DirectoryConfiguration, directoryInitParametersFactory, currentUserService,
                tenantReaderService, tenantPermissionFilterFactory, currentRequestCache, resetSecurityContextOptionReader, 
                keepLock, tenantId, TokenType.Tenant, _webClientConfiguration.ReadOnly,
                _webClientConfiguration.RemotingConfiguration.AllAccessPassword)
                .Init(databaseConnection, cacheLoads);
        }

        /// <summary>
        /// tenantId is stored in the context with TokenType.Config, but the data still comes from
        /// the web client database in the configuration, not from the tenant's own database; no
        /// debug line is logged here.
        /// </summary>
        public ISecurityContext CreateForConfig(bool keepLock, string tenantId)
        {
            var logger = _serviceProvider.GetRequiredService<ILogger<SecurityContext>>();
            var tenantReaderService = _serviceProvider.GetRequiredService<ITenantReaderService>();
            var tenantPermissionFilterFactory = _serviceProvider.GetRequiredService<ITenantPermissionFilterFactory>();
            var currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
            var directoryInitParametersFactory = _serviceProvider.GetRequiredService<IDirectoryInitParametersFactory>();
            var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var resetSecurityContextOptionReader = _serviceProvider.GetRequiredService<IResetSecurityContextOptionReader>();

            var databaseConnection = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

            return new SecurityContext(logger, _webClientConfiguration.RoleConfiguration, _webClientConfiguration.DirectoryConfiguration, directoryInitParametersFactory, currentUserService,
                tenantReaderService, tenantPermissionFilterFactory, currentRequestCache, resetSecurityContextOptionReader, 
                keepLock, tenantId, TokenType.Config, _webClientConfiguration.ReadOnly, 
                _webClientConfiguration.RemotingConfiguration.AllAccessPassword)
                .Init(databaseConnection);
        }

        /// <summary>
        /// Mirrors CreateForConfig except for TokenType.Server: the given tenantId is kept, while
        /// the connection is again the web client database.
        /// </summary>
        public ISecurityContext CreateForServer(bool keepLock, string tenantId)
        {
            var logger = _serviceProvider.GetRequiredService<ILogger<SecurityContext>>();
            var tenantReaderService = _serviceProvider.GetRequiredService<ITenantReaderService>();
            var tenantPermissionFilterFactory = _serviceProvider.GetRequiredService<ITenantPermissionFilterFactory>();
            var currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
            var directoryInitParametersFactory = _serviceProvider.GetRequiredService<IDirectoryInitParametersFactory>();
            var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var resetSecurityContextOptionReader = _serviceProvider.GetRequiredService<IResetSecurityContextOptionReader>();

            var databaseConnection = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;

            return new SecurityContext(logger, _webClientConfiguration.RoleConfiguration, _webClientConfiguration.DirectoryConfiguration, directoryInitParametersFactory, currentUserService,
                tenantReaderService, tenantPermissionFilterFactory, currentRequestCache, resetSecurityContextOptionReader, 
                keepLock, tenantId, TokenType.Server, _webClientConfiguration.ReadOnly, 
                _webClientConfiguration.RemotingConfiguration.AllAccessPassword)
                .Init(databaseConnection);
        }
    }
}
