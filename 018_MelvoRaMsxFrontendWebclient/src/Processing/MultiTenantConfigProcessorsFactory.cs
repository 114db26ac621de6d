/*
 * Builds a database-backed config processor for the current request and picks whose configuration
 * to use from the caller's token type. Each call resolves the current user, tenant, database
 * configuration, request cache and logger from the service provider. Each branch then builds
 * ConfigData and a ConfigCacheKey from the same identifier, so cached configuration is kept apart
 * per identifier. The three branches differ only in the connection, display name and identifier
 * they use.
 */
using System;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Processing;

/// <summary>
/// Multi tenant config processor factory.
/// Get the config processor depending on user token type.
/// </summary>
public class MultiTenantConfigProcessorsFactory : IConfigProcessorsFactory
{
	private readonly ILogger<MultiTenantConfigProcessorsFactory> _logger;
	private readonly IServiceProvider _serviceProvider;

	public MultiTenantConfigProcessorsFactory(ILogger<MultiTenantConfigProcessorsFactory> logger,
			IServiceProvider serviceProvider)
	{
		_logger = logger;
		_serviceProvider = serviceProvider;
	}

	public IEntityProcessor GetConfigProcessor(string username)	
	{
		var currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
		var currentTenantService = _serviceProvider.GetRequiredService<ICurrentTenantService>();
		var databaseConfiguration = _serviceProvider.GetRequiredService<Webclient.Configurations.IDatabaseConfiguration>();
		var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
		var loggerEntityProcessorDatabaseConfig = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();

		// Config tokens use the master config, and Server tokens use the server's display name
		// with its config's identifier; both use the shared database connection. Tenant tokens use
		// the tenant's own database connection.
		switch (currentUserService.GetCurrentTokenType())
		{
			case TokenType.Config:
			{
				_logger.LogDebug("Create config processor for TokenType.Config.");

				var masterConfig = currentTenantService.GetCurrentMasterConfig();
				var configData = ConfigData.ConfigData.CreateForTenant(
					databaseConfiguration.GetDatabaseConnectionStringConfig(),
					masterConfig.DisplayName, masterConfig.Identifier);

				var cacheKey = new ConfigCacheKey(masterConfig.Identifier);
				// The false flag, the multi-tenant registration methods and the request cache are
				// the same in all three branches.
				return new EntityProcessorDatabaseConfig(loggerEntityProcessorDatabaseConfig, configData, false,
					cacheKey, GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), currentRequestCache);
			}

			case TokenType.Server:
			{
				_logger.LogDebug("Create config processor for TokenType.Server.");

				var currentConfig = currentTenantService.GetCurrentServer();
				var configData = ConfigData.ConfigData.CreateForTenant(
					databaseConfiguration.GetDatabaseConnectionStringConfig(),
					currentConfig.DisplayName, currentConfig.Config.Identifier);

				var cacheKey = new ConfigCacheKey(currentConfig.Config.Identifier);
				return new EntityProcessorDatabaseConfig(loggerEntityProcessorDatabaseConfig, configData, false,
					cacheKey, GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), currentRequestCache);
			}

			case TokenType.Tenant:
			{
				_logger.LogDebug("Create config processor for TokenType.Tenant.");

				var currentTenant = currentTenantService.GetTenant();
				var configData = ConfigData.ConfigData.CreateForTenant(
					currentTenant.Database.GetDatabaseConnection(),
					currentTenant.DisplayName + string.Empty, currentTenant.Identifier);

				var cacheKey = new ConfigCacheKey(currentTenant.Identifier);
				return new EntityProcessorDatabaseConfig(loggerEntityProcessorDatabaseConfig, configData, false,
					cacheKey, GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), currentRequestCache);
			}

			// Any other value, including combined flags, throws ExceptionBadTokenType; the
			// accepted types are passed as one combined flag value.
			default:
				throw new ExceptionBadTokenType(currentUserService.GetCurrentTokenType(),
					TokenType.Tenant | TokenType.Config | TokenType.Server);
		}
	}
}
