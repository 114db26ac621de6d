/*
 * Reads and writes per-item settings of the configuration through generic controller services:
 * event log levels per tool server, and updater status per external program. Each controller
 * service maps between the configuration entity and its view poco, and the results are computed
 * synchronously and wrapped in completed tasks. The updater service narrows every read and write
 * with the same access predicate, so a program with no updater status can be neither listed nor
 * changed.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using OBDALIA.Poco;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    /// <summary>
    /// Event log levels of the servers, read from and written to the configuration.
    /// </summary>
    public class EventlogLevelService : IEventlogLevelService
    {
        /// <summary>
        /// Maps TC.ToolServer entities to the event-log view and back.
        /// </summary>
        private readonly IControllerServices<ToolServer4Eventlog, TC.ToolServer> _toolServerService;

        public EventlogLevelService(IControllerServices<ToolServer4Eventlog, TC.ToolServer> toolServerService)
        {
            _toolServerService = toolServerService;
        }

        public Task<SellenorList<ToolServer4Eventlog>> Get(CancellationToken cancellationToken = default) =>
            Task.FromResult(_toolServerService.GetAll());

        /// <summary>
        /// All given servers are updated in one call, and the updated list is returned.
        /// </summary>
        public Task<SellenorList<ToolServer4Eventlog>> Set(IList<ToolServer4Eventlog> servers, CancellationToken cancellationToken = default) =>
            Task.FromResult(_toolServerService.UpdateMulti(servers));
    }

    /// <summary>
    /// Updater settings of the engines (external programs), read from and written to the configuration.
    /// </summary>
    public class UpdaterStatusService : IUpdaterStatusService
    {
        private readonly IControllerServices<ExternalProgram4UpdaterStatus, TC.ExternalProgram> _externalProgramService;

        public UpdaterStatusService(IControllerServices<ExternalProgram4UpdaterStatus, TC.ExternalProgram> externalProgramService)
        {
            _externalProgramService = externalProgramService;
        }

        /// <summary>
        /// Only programs with an updater, and the key managers (read by their sync flags), have an updater status.
        /// </summary>
        private static void OnlyUpdaters(ParametersBase<TC.ExternalProgram> parameters) =>
            parameters.AlwaysDenyAccess = ep => ep.Updater == null && !(ep is TC.EPKMS);

        /// <summary>
        /// The same predicate is passed on every call, so reads and writes agree: a program with no
        /// Updater that is not a TC.EPKMS is denied on GetAll and on SetByEp alike, while a
        /// TC.EPKMS with no Updater passes.
        /// </summary>
        public Task<SellenorList<ExternalProgram4UpdaterStatus>> GetAll(CancellationToken cancellationToken = default) =>
            Task.FromResult(_externalProgramService.GetAll(OnlyUpdaters));

        /// <summary>
        /// id selects the external program; the predicate applies to this single read as well.
        /// </summary>
        public Task<ExternalProgram4UpdaterStatus> GetByEp(long id, CancellationToken cancellationToken = default) =>
            Task.FromResult(_externalProgramService.GetSingle(id, OnlyUpdaters));

        public Task<SellenorList<ExternalProgram4UpdaterStatus>> SetAll(IEnumerable<ExternalProgram4UpdaterStatus> engines, CancellationToken cancellationToken = default) =>
            Task.FromResult(_externalProgramService.UpdateMulti(engines, OnlyUpdaters));

        /// <summary>
        /// id names the program to change; engine carries the new values.
        /// </summary>
        public Task<ExternalProgram4UpdaterStatus> SetByEp(ExternalProgram4UpdaterStatus engine, long id, CancellationToken cancellationToken = default) =>
            Task.FromResult(_externalProgramService.UpdateSingle(id, engine, OnlyUpdaters));
    }
}
