using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.LiveData
{
    /// <summary>
    /// Lists processed emails for one server, identified by a string id, ranked as latest, biggest
    /// or slowest. Every call can be cancelled. The number of entries and the exact sort are left
    /// to the implementation, so callers should not assume a fixed count.
    /// </summary>
    public interface ILiveDataService
    {
        /// <summary>
        /// Gets latest processed emails
        /// </summary>
        /// <param name="server">Server id</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<IEnumerable<ProcessedEmail>> GetLatestAsync(string server,CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets biggest processed emails
        /// </summary>
        /// <param name="server">Server id</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<IEnumerable<ProcessedEmail>> GetBiggestAsync(string server,CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Gets slowest processed emails
        /// </summary>
        /// <param name="server">Server id</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<IEnumerable<ProcessedEmail>> GetSlowestAsync(string server,CancellationToken cancellationToken = default);
    }
}
