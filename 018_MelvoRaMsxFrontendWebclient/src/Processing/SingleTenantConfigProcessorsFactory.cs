/*
 * Builds the config processor for a single-tenant setup, choosing between a database and remoting.
 * With UseConfigDataFromDatabase set, it returns a database-backed processor for one fixed tenant
 * identifier, named "ConfigData". Otherwise it creates a remoting client for the given username
 * and returns a remoting processor. The options are read once in the constructor, so later option
 * changes do not reach an existing instance.
 */
using System;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Processing;

/// <summary>
/// Single tenant config processor factory.
/// Get the config processor depending on ConfigData location.
/// </summary>
public class SingleTenantConfigProcessorsFactory : IConfigProcessorsFactory
{
	private readonly ILogger<SingleTenantConfigProcessorsFactory> _logger;
	private readonly IServiceProvider _serviceProvider;
	private readonly WebClientConfiguration _webClientConfiguration;

	public SingleTenantConfigProcessorsFactory(ILogger<SingleTenantConfigProcessorsFactory> logger,
			IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
			IServiceProvider serviceProvider)
	{
		_logger = logger;
		// CurrentValue is captured once here; IOptionsMonitor updates made afterwards are not
		// seen.
		_webClientConfiguration = webClientConfiguration.CurrentValue;
		_serviceProvider = serviceProvider;
	}

	public IEntityProcessor GetConfigProcessor(string username)
	{
		if (_webClientConfiguration.UseConfigDataFromDatabase)
		{
			_logger.LogDebug("Use config processor data from database.");

			var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
			var logger = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();

			// Create datasource
			var configData = ConfigData.ConfigData.CreateForTenant(
				GetDatabaseConnectionStringConfig(),
				"ConfigData", "9A046980-2291-4A9A-A17F-CA5AF075FBDA");

			// Uses the same fixed identifier that was passed to CreateForTenant, so the cache
			// entries match that data source.
			var cacheKey = new ConfigCacheKey("9A046980-2291-4A9A-A17F-CA5AF075FBDA");
			return new EntityProcessorDatabaseConfig(logger, configData, false,
				cacheKey, GeminiFrameworkHelper.CreateTcRegistrationMethodsForSingleTenant(), currentRequestCache);
		}

		_logger.LogDebug("Create remoting config processor.");

		var remotingClientFactory = _serviceProvider.GetRequiredService<IRemotingClientFactory>();
		// The client's timeout is then raised to at least 180 seconds, and a larger setting is
		// kept: 60 becomes 180, but 300 stays 300.
		Client remotingClient = remotingClientFactory.CreateRemotingClient(_webClientConfiguration.RemotingConfiguration.BridgeHead, username, true);

		// Timeout for long-running configdata methods (e.g. GetEntries, which we use in ServerStarter)
		if (180 > ((IRemotingInitializer)remotingClient).TimeoutSeconds)
		{
			((IRemotingInitializer)remotingClient).TimeoutSeconds = 180;
		}

		// The remoting processor is built from the client and the configured AllAccessPassword; it
		// has no database or cache dependencies.
		return new EntityProcessorRemotingConfig(_serviceProvider.GetRequiredService<ILogger<EntityProcessorRemotingConfig>>(), remotingClient,
			_webClientConfiguration.RemotingConfiguration.AllAccessPassword);
	}

	private DatabaseConnection GetDatabaseConnectionStringConfig()
	{
		var config = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringConfig;

		// Falls back to the web client database connection when the config connection is null or
		// its string is null, empty or whitespace; the ?. also covers a null config object.
		if (string.IsNullOrWhiteSpace(config?.ConnectionString))
		{
			return _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;
		}

		return config;
	}
}
