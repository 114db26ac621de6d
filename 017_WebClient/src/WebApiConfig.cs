using System;
using System.Web.Http;
using System.Web.Routing;
using System.Web.Http.Cors;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using WebClient.Configuration;

namespace WebClient
{
  public static class WebApiConfig
  {
    private class InheritedRoutes : System.Web.Http.Routing.DefaultDirectRouteProvider
    {
      protected override System.Collections.Generic.IReadOnlyList<System.Web.Http.Routing.IDirectRouteFactory> GetActionRouteFactories(System.Web.Http.Controllers.HttpActionDescriptor actionDescriptor) =>
        actionDescriptor.GetCustomAttributes<System.Web.Http.Routing.IDirectRouteFactory>(inherit: true);
    }

    public static void Register(HttpConfiguration config)
    {
      // Either setting opens cross-origin access to any origin, header and method; both default to
      // off.
      if (WebConfigHelper.GetConfigurationBool("DevMode", false) || WebConfigHelper.GetConfigurationBool("NoCORS", false))
        config.EnableCors(new EnableCorsAttribute("*", "*", "*"));

      // Global filters apply to every API action in the order added.
      config.Filters.Add(new WebClient.Filters.WCFaultExceptionFilterAttribute());
      config.Filters.Add(new WebClient.Filters.WCActionExecuted());
      config.Filters.Add(new WebClient.Filters.WCActionTimerAttribute());

      // Dates keep the time zone information they were sent with, format is ISO 8601
      config.Formatters.JsonFormatter.SerializerSettings.DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind;

      // Web API routes; controllers derived from another (DelegationExController, ToolConfigurationControllerOld)
      // serve their base's actions under their own prefix
      config.MapHttpAttributeRoutes(new InheritedRoutes());

      //Config if Authorize is used
      //Actions with Authorize Attribute are NOT called if IgnoreRoute is used to create routes
      config.Routes.MapHttpRoute(
          name: "DefaultApi",
          routeTemplate: "api/gbs/{controller}/{id}",
          defaults: new { id = RouteParameter.Optional }
      );
    }
  }
}
