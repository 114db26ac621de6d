/*
 * Reads and writes event log levels per server as ToolServer4Eventlog entries. Set takes a list of
 * servers and, like Get, returns a SellenorList of them.
 */
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    public interface IEventlogLevelService
    {
        Task<SellenorList<ToolServer4Eventlog>> Get(CancellationToken cancellationToken = default);
        Task<SellenorList<ToolServer4Eventlog>> Set(IList<ToolServer4Eventlog> servers, CancellationToken cancellationToken = default);
    }
}
