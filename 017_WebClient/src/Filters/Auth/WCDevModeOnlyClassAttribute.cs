using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using WebClient.Configuration;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization Attribute class for Action Methods - case-sensitive, not allowing to send an empty token
  /// </summary>
  public class WCDevModeOnlyClassAttribute : AuthorizationFilterAttribute
  {
  }
}
