using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using WebClient.Diagnostics;
using WebClient.Filters.Auth;

namespace WebClient.Filters
{
  /// <summary>
  /// a configured action filter attribute ( user to SetHeaders on the response)
  /// </summary>
  internal class WCActionExecuted : ActionFilterAttribute
  {
    public WCActionExecuted()
    {
      // Runs each time an instance is built and sets a static flag, so the last construction
      // decides for every request.
      RestHeader.Enabled = Configuration.WebConfigHelper.GetDevMode();
    }

    /// <inheritdoc />
    public override void OnActionExecuting( HttpActionContext actionContext)
    {
      /* make CalledControllerAction in class CalledControllerHelper */
      AuthAttributeHelper.GetDomain( actionContext);
    }

    /// <inheritdoc />
    public override void OnActionExecuted( HttpActionExecutedContext actionExecutedContext)
    {
      RestHeader.SetHeaders( actionExecutedContext.Response);
    }
  }
}
