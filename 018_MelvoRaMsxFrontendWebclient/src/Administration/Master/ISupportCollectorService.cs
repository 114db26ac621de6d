/*
 * Starts support collection on the named server; the task returns no result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Master
{
    public interface ISupportCollectorService
    {
        Task Start(string server, CancellationToken cancellationToken = default);
    }
}
