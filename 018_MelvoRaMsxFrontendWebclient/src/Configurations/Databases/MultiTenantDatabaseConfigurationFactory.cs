/*
 * Builds the IDatabaseConfiguration for a multi-tenant web client and picks the concrete class by
 * token type. Create takes the type from the current user and falls back to Master when there is
 * no user, while CreateByToken takes an explicit type and, for tenants, a tenant id. Both resolve
 * the current-user service and the multi-tenant reader from the service provider on each call.
 * They pass these, with the settings captured at construction, into the new configuration. An
 * unknown token type is logged and raises ArgumentOutOfRangeException.
 */
using System;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Databases;

public class MultiTenantDatabaseConfigurationFactory : IDatabaseConfigurationFactory
{
    private readonly ILogger<MultiTenantDatabaseConfigurationFactory> _logger;
    private readonly WebClientConfiguration _webClientConfiguration;
    private readonly IServiceProvider _serviceProvider;

    public MultiTenantDatabaseConfigurationFactory(
        ILogger<MultiTenantDatabaseConfigurationFactory> logger,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
        IServiceProvider serviceProvider)
    {
        _logger = logger;
        _serviceProvider = serviceProvider;
        // Keeps a single snapshot of the options, so later changes to WebClientConfiguration are
        // not seen by this factory instance.
        _webClientConfiguration = webClientConfiguration.CurrentValue;
    }

    public IDatabaseConfiguration Create()
    {
        // Services are resolved on each call, so the returned configuration uses whatever
        // instances the provider hands out at that time.
        ICurrentUserService currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
        MultiTenantDatabaseConfigurationReader configurationReader = _serviceProvider.GetRequiredService<MultiTenantDatabaseConfigurationReader>();

        // A missing current user is treated as Master rather than as an error, and GetCurrentUser
        // is only called once HasCurrentUser has returned true.
        var currentTokenType = !currentUserService.HasCurrentUser()
            ? TokenType.Master
            : currentUserService.GetCurrentUser().GetTokenType();

        // Each of the four handled token types maps to its own configuration class, and the same
        // reader instance is passed to whichever one is built.
        switch (currentTokenType)
        {
            case TokenType.Master:
                _logger.LogDebug("Get master database configuration.");
                return new TokenTypeMasterDatabaseConfiguration(currentUserService, _webClientConfiguration, configurationReader);
            case TokenType.Tenant:
                _logger.LogDebug("Get tenant database configuration.");
                return new TokenTypeTenantDatabaseConfiguration(currentUserService, _webClientConfiguration, configurationReader);
            case TokenType.Config:
                _logger.LogDebug("Get config database configuration.");
                return new TokenTypeConfigDatabaseConfiguration(currentUserService, _webClientConfiguration, configurationReader);
            case TokenType.Server:
                _logger.LogDebug("Get server database configuration.");
                return new TokenTypeServerDatabaseConfiguration(currentUserService, _webClientConfiguration, configurationReader);
            // Any value outside the four handled cases is logged at error level and then rejected
            // with an exception.
            default:
                _logger.LogError("Can not create database configuration for unknown token type {CurrentTokenType}", currentTokenType);
                throw new ArgumentOutOfRangeException($"Unknown token type {currentTokenType}.");
        }
    }

    /// <summary>
    /// tenantId is only read in the Tenant case; the other token types ignore it and build the same
    /// classes as Create.
    /// </summary>
    public IDatabaseConfiguration CreateByToken(TokenType tokenType, string tenantId)
    {
        ICurrentUserService currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();

        switch (tokenType)
        {
            case TokenType.Master:
                _logger.LogDebug("Get master database configuration.");
                var readerForMaster = _serviceProvider.GetRequiredService<MultiTenantDatabaseConfigurationReader>();
                return new TokenTypeMasterDatabaseConfiguration(currentUserService, _webClientConfiguration, readerForMaster);
            case TokenType.Tenant:
                _logger.LogDebug("Get tenant database configuration.");
                var reader = _serviceProvider.GetRequiredService<MultiTenantDatabaseConfigurationReader>();
                // Tenant is the one case that differs from Create: it builds a
                // SpecificTenantDatabaseConfiguration bound to the passed tenantId instead of a
                // TokenTypeTenantDatabaseConfiguration.
                return new SpecificTenantDatabaseConfiguration(tenantId, currentUserService, _webClientConfiguration, reader);
            case TokenType.Config:
                _logger.LogDebug("Get config database configuration.");
                var readerFromConfig = _serviceProvider.GetRequiredService<MultiTenantDatabaseConfigurationReader>();
                return new TokenTypeConfigDatabaseConfiguration(currentUserService, _webClientConfiguration, readerFromConfig);
            case TokenType.Server:
                _logger.LogDebug("Get server database configuration.");
                var readerFromServer = _serviceProvider.GetRequiredService<MultiTenantDatabaseConfigurationReader>();
                return new TokenTypeServerDatabaseConfiguration(currentUserService, _webClientConfiguration, readerFromServer);
            default:
                _logger.LogError("Can not create database configuration for unknown token type {CurrentTokenType}", tokenType);
                throw new ArgumentOutOfRangeException($"Unknown token type {tokenType}.");
        }
    }
}
