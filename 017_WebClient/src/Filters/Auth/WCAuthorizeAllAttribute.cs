using System;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization Attribute class for Action Methods - case-sensitive
  /// </summary>
  public class WCAuthorizeAllAttribute : AuthorizationFilterAttribute
  {
  }
}
