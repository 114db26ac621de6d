using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Logging;
using ObjAccess;
using WebClient.Diagnostics;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization Attribute class for Action Methods - case-sensitive, not allowing to send an empty token
  /// </summary>
  public class WCAuthorizeOptionalAttribute : AuthorizationFilterAttribute
  {
    /// <summary>
    /// Without a token the request goes through anonymously; a sent token must hold a valid
    /// session, whose user then becomes the current user.
    /// </summary>
    public override void OnAuthorization(HttpActionContext actionContext)
    {
      if (!actionContext.Request.Headers.Contains("Authorization"))
      {
        return;
      }

      Stopwatch timing = Stopwatch.StartNew();
      var logger = (ILogger)actionContext.Request.GetDependencyScope().GetService(typeof(ILogger<WCAuthorizeOptionalAttribute>));
      if (WCAuthorizeAllAttribute.GetUser(actionContext) == null)
      {
        LogTiming(timing, logger, "invalid token");
        throw new ExceptionUnauthorized(AuthAttributeHelper.GetDomain(actionContext), "User was not logged in.");
      }

      LogTiming(timing, logger, null);
    }

    /// <summary>
    /// Log a time measurement
    /// </summary>
    /// <param name="timing">stop watch reference</param>
    /// <param name="logger">logger reference</param>
    /// <param name="additionalInfo">if null, will print successful, else this string appended in brackets</param>
    private static void LogTiming( Stopwatch timing, ILogger logger, string additionalInfo)
    {
      TimeSpan elapsed = timing.Elapsed;
      // Null or empty info is logged as "successful".
      if( string.IsNullOrEmpty( additionalInfo))
      {
        additionalInfo = "successful";
      }
      logger.LogInformation("Token check took {TokenCheckTime} ({AdditionalInfo})", elapsed, additionalInfo);
      // Also fed to the method time logger so authorization time is counted apart from the action.
      MethodTimeLogger.LogAuthorization( elapsed);
    }
  }

}
