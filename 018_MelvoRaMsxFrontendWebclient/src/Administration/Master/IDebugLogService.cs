/*
 * Reads and changes debug logging on a named server: a level held per domain as a long, and an
 * on/off state. ResetLevel takes only the server, so it carries no domain or target level.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Master
{
    public interface IDebugLogService
    {
        Task<long> GetLevel(string server, long domain, CancellationToken cancellationToken = default);
        Task<bool> GetState(string server, CancellationToken cancellationToken = default);
        Task ResetLevel(string server, CancellationToken cancellationToken = default);
        Task SetLevel(string server, long domain, long level, CancellationToken cancellationToken = default);
        Task SetState(string server, bool state, CancellationToken cancellationToken = default);
    }
}
