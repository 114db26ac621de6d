using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.Http.Results;
using System.Security;
using System.Security.Claims;
using WebClient.Diagnostics;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authentification in AD by Token name and policies
  /// </summary>
  public class WCAuthenticateByClaimAttribute : AuthorizationFilterAttribute
  {
  }
}
