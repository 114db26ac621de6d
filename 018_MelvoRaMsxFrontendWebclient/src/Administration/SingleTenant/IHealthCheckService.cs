/*
 * Requests a health check and returns its result as a string; it takes only a cancellation token.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    public interface IHealthCheckService
    {
        Task<string> Request(CancellationToken cancellationToken = default);
    }

}
