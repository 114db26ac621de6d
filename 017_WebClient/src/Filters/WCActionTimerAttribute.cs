using System;
using System.Diagnostics;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using WebClient.Diagnostics;
using WebClient.Utils;

namespace WebClient.Filters
{
  public class WCActionTimerAttribute : ActionFilterAttribute
  {
    public override void OnActionExecuting(HttpActionContext actionContext)
    {
      string controllerName = actionContext.ControllerContext.ControllerDescriptor.ControllerName;
      string actionName = actionContext.ActionDescriptor.ActionName;

      // Start time uses local wall clock; duration is measured separately by the stopwatch.
      MethodTimeLogger.LogStartTime($"{controllerName}:{actionName}", DateTime.Now);
      // Kept in the request's properties so the matching OnActionExecuted of this request finds it, also after an
      // await, which under Mono loses the request items of HttpContext.Current.
      actionContext.Request.Properties[MethodTimerCacheId] = Stopwatch.StartNew();
    }

    public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
    {
      HttpActionContext context = actionExecutedContext.ActionContext;

      string controllerName = context.ControllerContext.ControllerDescriptor.ControllerName;
      string actionName = context.ActionDescriptor.ActionName;

      var stopWatch = (Stopwatch)context.Request.Properties[MethodTimerCacheId];
      stopWatch.Stop();
      MethodTimeLogger.LogRuntime(controllerName + ":" + actionName, stopWatch.Elapsed);
    }

    private const string MethodTimerCacheId = "/MethodTimer";
  }// End of class
}
