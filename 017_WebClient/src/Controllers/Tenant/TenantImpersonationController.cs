/*
 * Lets an authorized session list the tenants it may impersonate and start impersonating one. Both
 * actions pass straight through to the injected impersonation service, which produces the tenant
 * list and the token. The controller keeps no state of its own beyond that service reference.
 * Before either action runs, its attributes require multi-tenant mode and the Impersonate
 * permission on the tenant permission class.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication.Impersonation;
using MelvoRa.Msx.Frontend.Webclient.Administration;
using System.Collections.Generic;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;
using Swashbuckle.Swagger.Annotations;
using System.Net;

namespace WebClient.Controllers.Tenant
{
  #region Authorization
  // A master's session (whose Global Admin and Impersonator roles hold Perm_TNT_Tenant:Impersonate) and a tenant
  // session reach these endpoints. Undo lives in its own controller because it needs an impersonation token instead.
  [WCAuthorizeByType(ObjAccess.Root.TokenType.Master | ObjAccess.Root.TokenType.Tenant)]
  [RoutePrefix("api/tellavel/tenant/impersonation")]
  #endregion
  public class TenantImpersonationController : ApiController
  {
    private const string SwaggerDisplayName = "Multi tenant - Tenant";

    #region Policy
    /// <summary>
    /// These constants feed both the authorization attributes and the Swagger 403 text, so renaming
    /// one changes the enforced permission and the documented message together.
    /// </summary>
    private const string PermissionClass = "Perm_TNT_Tenant";
    private const string PermissionImpersonate = "Impersonate";
    #endregion

    private readonly IImpersonationService _impersonationService;

    public TenantImpersonationController(IImpersonationService impersonationService)
    {
      _impersonationService = impersonationService;
    }

    [CacheConfigLoad]
    [WCActionAuthorizeMultiTenantOnly]
    #region Policy
    [WCActionAuthorize(nameof(GetTenantsToImpersonate), PermissionClass, Permission = PermissionImpersonate)]
    #endregion
    [Route("allowed")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to impersonate a tenant [" + PermissionClass + ":" + PermissionImpersonate + "]")]
    public IEnumerable<ConfigurationName> GetTenantsToImpersonate()
    {
      return _impersonationService.GetTenantsToImpersonate();
    }

    [CacheConfigLoad]
    [WCActionAuthorizeMultiTenantOnly]
    #region Policy
    [WCActionAuthorize(nameof(ImpersonateTenant), PermissionClass, Permission = PermissionImpersonate)]
    #endregion
    [Route("impersonate/{tenant_id}")]
    [HttpPost]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to impersonate a tenant [" + PermissionClass + ":" + PermissionImpersonate + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to impersonate was not found")]
    public ConfigurationProcessingToken ImpersonateTenant(string tenant_id)
    {
      // The tenant_id route segment is forwarded unchanged and is not validated here, so the
      // documented 404 is not raised by this method itself.
      return _impersonationService.ImpersonateTenant(tenant_id);
    }
  }
}
