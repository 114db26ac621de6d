using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Autofac.Integration.WebApi;
using Microsoft.Extensions.Caching.Memory;
using WebClient.Utils;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using ILoggerFactory = Microsoft.Extensions.Logging.ILoggerFactory;

namespace WebClient.Filters
{
  /// <summary>
  /// CacheConfigLoadAttribute
  /// </summary>
  public class CacheConfigLoadAttribute : ActionFilterAttribute
  {
  }
}
