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
  }
}
