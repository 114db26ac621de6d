/*
 * Factory for single-tenant mode. Apart from CreateForTenant, every method returns the same filter
 * instance and ignores token type, user and the ignoreIfForeign flag. CreateForTenant still builds
 * a TenantsPermissionFilter for the given tenant and the current user, resolved at call time.
 */
using System;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
  public class SingleTenantPermissionFilterFactory : ITenantPermissionFilterFactory
  {
    private readonly IServiceProvider _serviceProvider;

    private readonly IOptionsMonitor<WebClientConfiguration> _webClientConfiguration;

    /// <summary>
    /// Created once per factory and shared by all callers.
    /// </summary>
    private readonly ITenantPermissionFilter _singleTenantFilter = new SingleTenantPermissionFilter();

    public SingleTenantPermissionFilterFactory(IServiceProvider serviceProvider, IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
    {
      _serviceProvider = serviceProvider;
      _webClientConfiguration = webClientConfiguration;
    }

    public ITenantPermissionFilter CreateForCurrentUser(bool ignoreIfForeign = false)
    {
      return _singleTenantFilter;
    }

    public ITenantPermissionFilter CreateForUser(User user, bool ignoreIfForeign = false)
    {
      return _singleTenantFilter;
    }

    public ITenantPermissionFilter CreateForRoleUpdate()
    {
      return _singleTenantFilter;
    }

    public ITenantPermissionFilter CreateForTenant(TNT.Tenant tenant)
    {
      var user = _serviceProvider.GetRequiredService<ICurrentUserService>().GetCurrentUser();
      // The third argument is fixed to true, as in the multi-tenant factory.
      return new TenantsPermissionFilter(tenant, user, true, _webClientConfiguration);
    }

    public ITenantPermissionFilter CreateByTokenType(TokenType tokenType, bool ignoreIfForeign = false)
    {
      return _singleTenantFilter;
    }
  }
}
