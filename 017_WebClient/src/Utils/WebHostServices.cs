using System.Web;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;

namespace WebClient.Utils
{
  /// <summary>
  /// MIME type of a file name from the web host's mapping table.
  /// </summary>
  public class MimeTypeResolver : IMimeTypeResolver
  {
    public string Resolve(string filename)
    {
      return MimeMapping.GetMimeMapping(filename);
    }
  }

  /// <summary>
  /// The configured external web client URL, else the address the current request came to.
  /// </summary>
  public class ExternalUrlService : IExternalUrlService
  {
    private readonly IOptionsMonitor<WebClientConfiguration> _webClientConfiguration;

    public ExternalUrlService(IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
    {
      _webClientConfiguration = webClientConfiguration;
    }

    public string GetExternalUrl()
    {
      string url = _webClientConfiguration.CurrentValue.MultiTenantConfiguration?.ExternalWebClientUrl;
      if (!string.IsNullOrEmpty(url) || HttpContext.Current == null)
        return url;
      HttpRequest request = HttpContext.Current.Request;
      return request.Url.GetLeftPart(System.UriPartial.Authority) + request.ApplicationPath.TrimEnd('/') + "/";
    }
  }
}
