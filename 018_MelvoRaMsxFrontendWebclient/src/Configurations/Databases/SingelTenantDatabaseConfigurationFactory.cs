/*
 * Builds the single-tenant IDatabaseConfiguration. Both factory methods resolve the current-user
 * service and the single-tenant reader from the service provider, make sure the reader has loaded
 * its connections, and wrap the reader in a TokenTypeSingleDatabaseConfiguration.
 */
using System;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Databases;

public class SingelTenantDatabaseConfigurationFactory : IDatabaseConfigurationFactory
{
    private readonly ILogger<SingelTenantDatabaseConfigurationFactory> _logger;
    private readonly WebClientConfiguration _webClientConfiguration;
    private readonly IServiceProvider _serviceProvider;

    public SingelTenantDatabaseConfigurationFactory(
        ILogger<SingelTenantDatabaseConfigurationFactory> logger,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
        IServiceProvider serviceProvider)
    {
        _logger = logger;
        _serviceProvider = serviceProvider;
        // The settings are captured once, so option changes after construction do not reach
        // configurations built by this instance.
        _webClientConfiguration = webClientConfiguration.CurrentValue;
    }

    public IDatabaseConfiguration Create()
    {
        ICurrentUserService currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
        SingleTenantDatabaseConfigurationReader configurationReader = _serviceProvider.GetRequiredService<SingleTenantDatabaseConfigurationReader>();

        _logger.LogDebug("Get single tenant database configuration.");
        // Initialize returns at once after this reader's first successful run.
        configurationReader.Initialize();
        // Initialize runs before the configuration is built, so the reader's connection properties
        // are already filled when it is wrapped.
        return new TokenTypeSingleDatabaseConfiguration(currentUserService, _webClientConfiguration, configurationReader);
    }
    
    /// <summary>
    /// tokenType and tenantId are never read, so the result is the same as from Create.
    /// </summary>
    public IDatabaseConfiguration CreateByToken(TokenType tokenType, string tenantId)
    {
        ICurrentUserService currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
        SingleTenantDatabaseConfigurationReader configurationReader = _serviceProvider.GetRequiredService<SingleTenantDatabaseConfigurationReader>();

        _logger.LogDebug("Get single tenant database configuration.");
        configurationReader.Initialize();

        configurationReader.Initialize();
        return new TokenTypeSingleDatabaseConfiguration(currentUserService, _webClientConfiguration, configurationReader);
    }
}
