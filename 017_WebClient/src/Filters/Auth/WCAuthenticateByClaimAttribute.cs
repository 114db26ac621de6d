using System;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.Http.Results;
using System.Security;
using System.Security.Claims;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using WebClient.Diagnostics;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authentification in AD by Token name and policies
  /// </summary>
  public class WCAuthenticateByClaimAttribute : AuthorizationFilterAttribute
  {
    /// <summary>
    /// The bearer token of the Authorization header, validated by the directory of the master or of the tenant it is meant for,
    /// is handed to the JWT sign-in of the request; without a valid token: 401.
    /// </summary>
    public override void OnAuthorization(HttpActionContext actionContext)
    {
      var header = actionContext.Request.Headers.Authorization;
      var scope = actionContext.Request.GetDependencyScope();
      string reason = "No bearer token was sent.";
      MelvoRa.Msx.Directory.Token token = null;
      if (string.Equals(header?.Scheme, "Bearer", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(header.Parameter))
      {
        try
        {
          token = ((ITenantService)scope.GetService(typeof(ITenantService))).ValidateToken(header.Parameter, out reason);
        }
        catch (Exception ex)
        {
          reason = ex.InnerException?.Message ?? ex.Message;
        }
      }

      if (token == null)
      {
        throw new ExceptionUnauthorized(AuthAttributeHelper.GetDomain(actionContext), reason);
      }

      ((IJwtAuthorizationService)scope.GetService(typeof(IJwtAuthorizationService))).SetValidatedToken(token);
    }
  }
}
