using System;
using System.Net.Http;
using System.Web.Http;

namespace WebClient
{
  public static class HttpRequestMessageExtensions
  {
    /// <summary>
    /// Scheme, host and port of the request followed by the application's root, ending with a
    /// slash, e.g. "http://127.0.0.1:8080/".
    /// </summary>
    public static string GetBaseUri(this HttpRequestMessage request)
    {
      string root = request.GetRequestContext()?.VirtualPathRoot ?? "/";
      return request.RequestUri.GetLeftPart(UriPartial.Authority) + root.TrimEnd('/') + "/";
    }
  }
}
