/*
 * Builds the permission filter that matches a user's token type in multi-tenant mode. Config,
 * server and master tokens get fixed schema filters. A tenant token gets a TenantsPermissionFilter
 * for the tenant read by the user's TenantId. The current-user service and tenant reader are
 * resolved from the service provider at each call rather than held in fields. CreateForUser and
 * CreateByTokenType hold the dispatch, and the other creators feed in the current user or fixed
 * flags.
 */
using System;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
  public class MultiTenantPermissionFilterFactory : ITenantPermissionFilterFactory
  {
    private readonly IServiceProvider _serviceProvider;

    private readonly IOptionsMonitor<WebClientConfiguration> _webClientConfiguration;

    public MultiTenantPermissionFilterFactory(IServiceProvider serviceProvider, IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
    {
      _serviceProvider = serviceProvider;
      _webClientConfiguration = webClientConfiguration;
    }

    /// <summary>
    /// Same as CreateForUser with the current user, so a null current user ends in
    /// ArgumentNullException there.
    /// </summary>
    public ITenantPermissionFilter CreateForCurrentUser(bool ignoreIfForeign = false)
    {
        var user = _serviceProvider.GetRequiredService<ICurrentUserService>().GetCurrentUser();

        return CreateForUser(user, ignoreIfForeign);
    }

    /// <summary>
    /// Like CreateForCurrentUser, but with ignoreIfForeign always true.
    /// </summary>
    public ITenantPermissionFilter CreateForRoleUpdate()
    {
      var user = _serviceProvider.GetRequiredService<ICurrentUserService>().GetCurrentUser();

      return CreateForUser(user, true);
    }

    /// <summary>
    /// Ignores the token type and always returns a tenant filter for the given tenant, with
    /// ignoreIfForeign fixed to true.
    /// </summary>
    public ITenantPermissionFilter CreateForTenant(TNT.Tenant tenant)
    {
      var user = _serviceProvider.GetRequiredService<ICurrentUserService>().GetCurrentUser();

      return new TenantsPermissionFilter(tenant, user, true, _webClientConfiguration);
    }

    /// <summary>
    /// Picks the filter from the given token type rather than the user's own. Only the tenant case
    /// reads the current user, to find their tenant.
    /// </summary>
    public ITenantPermissionFilter CreateByTokenType(TokenType tokenType, bool ignoreIfForeign = false)
    {
      switch (tokenType)
      {
        case TokenType.Config:
          return new ConfigPermissionFilter(ignoreIfForeign);
        case TokenType.Server:
          return new ServerPermissionFilter(ignoreIfForeign);
        case TokenType.Master:
          return new MasterPermissionFilter(ignoreIfForeign);
        case TokenType.Tenant:
          var currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
          var tenantReader = _serviceProvider.GetRequiredService<ITenantReaderService>();
          var user = currentUserService.GetCurrentUser();
          var currentTenant = tenantReader.GetTenant(user.TenantId, true);

          return new TenantsPermissionFilter(currentTenant, user, ignoreIfForeign, _webClientConfiguration);
        default:
          throw new ExceptionBadTokenType(tokenType, TokenType.All);
      }
    }

    public ITenantPermissionFilter CreateForUser(User user, bool ignoreIfForeign = false)
    {
        // A null user is rejected before any dispatch, so no filter is built.
        if (user == null)
        {
            throw new ArgumentNullException(nameof(user));
        }

        // Dispatch on the user's own token type. An unknown value throws ExceptionBadTokenType,
        // which names TokenType.All as the accepted set.
        var rawTokenType = user.GetTokenType();
        switch (rawTokenType)
      {
        case TokenType.Config:
          return new ConfigPermissionFilter(ignoreIfForeign);
        case TokenType.Server:
          return new ServerPermissionFilter(ignoreIfForeign);
        case TokenType.Master:
          return new MasterPermissionFilter(ignoreIfForeign);
        case TokenType.Tenant:
          var tenantReader = _serviceProvider.GetRequiredService<ITenantReaderService>();

          var tenant = tenantReader.GetTenant(user.TenantId, true);

          return new TenantsPermissionFilter(tenant, user, ignoreIfForeign, _webClientConfiguration);
        default:
          throw new ExceptionBadTokenType(rawTokenType, TokenType.All);
      }
    }
  }
}
