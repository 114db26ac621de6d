/*
 * Reads and writes updater status for external programs, either as a whole list or for one program
 * by id. SetAll takes any sequence and returns a SellenorList. SetByEp takes the engine before the
 * id, whereas GetByEp takes only the id.
 */
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    public interface IUpdaterStatusService
    {
        Task<SellenorList<ExternalProgram4UpdaterStatus>> GetAll(CancellationToken cancellationToken = default);
        Task<ExternalProgram4UpdaterStatus> GetByEp(long id, CancellationToken cancellationToken = default);
        Task<SellenorList<ExternalProgram4UpdaterStatus>> SetAll(IEnumerable<ExternalProgram4UpdaterStatus> engines, CancellationToken cancellationToken = default);
        Task<ExternalProgram4UpdaterStatus> SetByEp(ExternalProgram4UpdaterStatus engine, long id, CancellationToken cancellationToken = default);
    }
}
