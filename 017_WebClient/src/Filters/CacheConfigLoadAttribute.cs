using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Autofac.Integration.WebApi;
using MelvoRa.Msx.Frontend.Business.Host;
using MelvoRa.Msx.Frontend.Config;
using Microsoft.Extensions.Caching.Memory;
using WebClient.Conversions;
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
