using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;


namespace MelvoRa.Msx.Frontend.Webclient.Fingerprints
{
    /// <summary>
    /// Service that provides access to fingerprints
    /// </summary>
    public interface IFingerPrintService
    {
        /// <summary>
        /// Gets all, optionally filtered by category and optionally with categories resolved
        /// </summary>
        /// <param name="categoryId">Optional category id</param>
        /// <param name="uncategorizedOnly">Whether to filter by uncategorized fingerprints</param>
        /// <param name="referenceHandling">How to handle references</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorList<FingerPrint>> GetAllAsync(int? categoryId, bool? uncategorizedOnly, ReferenceHandling referenceHandling = ReferenceHandling.IncludeReferences, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Gets a single fingerprint identified by primary key
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<FingerPrint> GetAsync(long id, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Creates new fp
        /// </summary>
        /// <param name="fp">Fingerprint to create</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<FingerPrint> CreateAsync(FingerPrint fp,CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Updates new fp
        /// </summary>
        /// <param name="id">The id of the fingerprint marked for updating</param>
        /// <param name="poco">The fingerprint to replace with</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<FingerPrint> UpdateAsync(long id, FingerPrint poco,CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Deletes fingerprint by ids
        /// </summary>
        /// <param name="ids">Ids to delete</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes fingerprint by primary key, doesn't throw exception if it doesn't exist
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task DeleteAsync(long id,CancellationToken cancellationToken = default);
    }
}
