// Stand-in for Microsoft.AspNet.WebApi.Cors (not served here): config.EnableCors(policy) answers CORS
// preflight requests and adds the Access-Control-Allow-* headers of the one policy to every answer.
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace System.Web.Http.Cors
{
    public class EnableCorsAttribute : Attribute
    {
        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            Origins = origins;
            Headers = headers;
            Methods = methods;
        }

        public string Origins { get; }
        public string Headers { get; }
        public string Methods { get; }
    }

    public static class HttpConfigurationCorsExtensions
    {
        public static void EnableCors(this HttpConfiguration config, EnableCorsAttribute policy)
        {
            // Only this one policy applies to every request; EnableCors attributes on controllers
            // or actions are never read, while the real library lets them override it.
            config.MessageHandlers.Add(new CorsHandler(policy));
        }

        private class CorsHandler : DelegatingHandler
        {
            private readonly EnableCorsAttribute _policy;

            public CorsHandler(EnableCorsAttribute policy)
            {
                _policy = policy;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (!request.Headers.TryGetValues("Origin", out var origins))
                    return await base.SendAsync(request, cancellationToken);

                var origin = origins.First();
                var allowed = _policy.Origins == "*" || _policy.Origins.Split(',').Any(o => string.Equals(o.Trim(), origin, StringComparison.OrdinalIgnoreCase));
                var preflight = request.Method == HttpMethod.Options && request.Headers.Contains("Access-Control-Request-Method");
                // A preflight from a disallowed origin still gets 200 here, without CORS headers;
                // the real handler answers 400.
                var response = preflight ? request.CreateResponse(HttpStatusCode.OK) : await base.SendAsync(request, cancellationToken);
                if (allowed)
                {
                    response.Headers.Add("Access-Control-Allow-Origin", _policy.Origins == "*" ? "*" : origin);
                    if (preflight)
                    {
                        response.Headers.Add("Access-Control-Allow-Methods", _policy.Methods == "*" ? request.Headers.GetValues("Access-Control-Request-Method").First() : _policy.Methods);
                        if (request.Headers.TryGetValues("Access-Control-Request-Headers", out var headers))
                            response.Headers.Add("Access-Control-Allow-Headers", _policy.Headers == "*" ? string.Join(",", headers) : _policy.Headers);
                    }
                }
                return response;
            }
        }
    }
}
