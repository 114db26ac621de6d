/*
 * Runs two checks, Archive and Tnef2Mime, against a named server and hands back the raw HTTP
 * response for the caller to inspect.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Master
{
    public interface ITestService
    {
        Task<HttpResponseMessage> Archive(string server, CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> Tnef2Mime(string server, CancellationToken cancellationToken = default);
    }
}
