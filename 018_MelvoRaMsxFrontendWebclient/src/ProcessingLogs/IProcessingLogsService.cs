using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using DBSchema.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.ProcessingLogs
{
    /// <summary>
    /// Service that provides CRUD operations with backend data
    /// </summary>
    public interface IProcessingLogsService
    {
        /// <summary>
        /// Gets processing logs, optionally filtered by date and optionally sorted
        /// </summary>
        /// <param name="filter">Filter</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorListTotal<ProcessingLog>> GetAsync(ProcessingLogsFilter filter, CancellationToken cancellationToken = default);
    }
}
