/*
 * Delegating handler that logs each outgoing Graph request's method and address, then the
 * response, at debug level.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Directory.Azure.Utils
{
    public class LoggingHandler : DelegatingHandler
    {
        #region protected methods 

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Logging.Debug("Azure Directory", $"Sending Graph request: {request.Method} {request.RequestUri}");
            // Passes the request on unchanged; exceptions from inner handlers propagate without a
            // log entry.
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            Logging.Debug("Azure Directory", $"Received Graph response: {response}");
            return response;
        }

        #endregion
    }
}
