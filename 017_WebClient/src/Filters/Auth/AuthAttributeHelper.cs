using System.Web.Http.Controllers;
using WebClient.Diagnostics;

namespace WebClient.Filters.Auth
{
  internal static class AuthAttributeHelper
  {
    /// <summary>
    /// Set the controller name and action name
    /// </summary>
    /// <param name="actionContext"></param>
    public static void SetActionName( HttpActionContext actionContext)
    {
      // Must run before CalledControllerAction is read, since that value is built from these two
      // names.
      CalledControllerHelper.ControllerName        = actionContext.ControllerContext.ControllerDescriptor.ControllerName;
      CalledControllerHelper.ControllerActionName  = actionContext.ActionDescriptor.ActionName;
    }

    /// <summary>
    /// Get the controller name and action name
    /// </summary>
    public static string GetDomain( HttpActionContext actionContext)
    {
      SetActionName( actionContext);
      return CalledControllerHelper.CalledControllerAction;
    }
  }// End of class
}
