using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization Attribute class for Action Methods - case-sensitive
  /// </summary>
  public class WCAuthorizeAllAttribute : AuthorizationFilterAttribute
  {
    /// <summary>
    /// No valid session in the token: 401; a token type the attribute does not allow: 403.
    /// </summary>
    public override void OnAuthorization(HttpActionContext actionContext)
    {
      User user = GetUser(actionContext);
      if (user == null)
      {
        throw new ExceptionUnauthorized(AuthAttributeHelper.GetDomain(actionContext), "User was not logged in.");
      }

      CheckTokenType(actionContext, user.TokenType);
    }

    /// <summary>
    /// Every token type is allowed here.
    /// </summary>
    protected virtual void CheckTokenType(HttpActionContext actionContext, Root.TokenType tokenType)
    {
    }

    /// <summary>
    /// The session of the token in the Authorization header, made the current user of the request;
    /// null when no token is sent or it does not decrypt.
    /// </summary>
    internal static User GetUser(HttpActionContext actionContext)
    {
      if (!actionContext.Request.Headers.TryGetValues("Authorization", out var tokens))
      {
        return null;
      }

      var scope = actionContext.Request.GetDependencyScope();
      SessionData session = ((ISessionDataEncyptor)scope.GetService(typeof(ISessionDataEncyptor))).Decrypt(tokens.First());
      return session == null ? null : ((ICurrentUserService)scope.GetService(typeof(ICurrentUserService))).GetCurrentUser(session);
    }
  }
}
