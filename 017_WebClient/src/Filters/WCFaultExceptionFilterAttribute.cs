using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Web.Http.Filters;
using System.Web.Http.Results;
using WebClient.Diagnostics;
using WebClient.Exceptions;

namespace WebClient.Filters
{
  /// <summary>
  /// Catch fault exceptions
  /// </summary>
  internal class WCFaultExceptionFilterAttribute : ExceptionFilterAttribute
  {
    /// <summary>
    /// A web exception of the logic, a TC or access response exception, or a poco exception, answers with its own status
    /// and error body; any other exception is converted into a 500 with the same body.
    /// </summary>
    public override void OnException(HttpActionExecutedContext actionExecutedContext)
    {
      var exception = actionExecutedContext.Exception;
      actionExecutedContext.Response = exception is MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionWeb exceptionWeb
        ? new ExceptionWebWrapper(exceptionWeb).Response
        : exception is TC.Poco.ResponseException responseException
        ? new ExceptionWebWrapper(responseException.StatusCode, CalledControllerHelper.CalledControllerAction, responseException.ReasonPhrase).Response
        : exception is ObjAccess.Poco.ResponseException accessResponseException
        ? new ExceptionWebWrapper(accessResponseException.StatusCode, CalledControllerHelper.CalledControllerAction, accessResponseException.ReasonPhrase).Response
        : exception is MelvoRa.Gemini.Poco.PocoException pocoException
        ? new ExceptionWebWrapper(pocoException.StatusCode, CalledControllerHelper.CalledControllerAction, pocoException.Message).Response
        : new ExceptionConverted(exception).Response;
    }
  }
}
