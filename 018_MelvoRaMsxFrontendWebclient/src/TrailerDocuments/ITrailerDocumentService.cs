using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using OBDALIA.Poco;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// Service class providing CRUD operations for <see cref="TrailerDocument"/>
    /// </summary>
    /// <inheritdoc cref="IScopedService"/>
    public interface ITrailerDocumentService
    {
        /// <summary>
        /// Retrieves a list of all available trailer documents from the database.
        /// </summary>
        /// <returns>A <see cref="SellenorList{T}"/> containing all trailer documents.</returns>
        Task<SellenorListTotal<TrailerDocument>> GetAllAsync(
            PagedTrailerDocumentRequest request = null, 
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves a trailer document from the database for the given id.
        /// </summary>
        /// <inheritdoc cref="IScopedService"/>
        /// <param name="overrideOption">reads override settings when value is given</param>
        /// <returns>The <see cref="TrailerDocument"/> of the requested trailer document.</returns>
        Task<TrailerDocument> GetAsync(
            long id, 
            OverrideOption? overrideOption = default,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates a new trailer document in the database.
        /// </summary>
        /// <returns>The <see cref="TrailerDocument"/> of the new trailer document.</returns>
        Task<TrailerDocument> CreateAsync(
            TrailerDocument doc,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates an document for an given id in the database
        /// </summary>
        /// <returns>The updated <see cref="TrailerDocument"/> of the trailer document.</returns>
        Task<TrailerDocument> UpdateAsync(
            long id,
            TrailerDocument doc,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Sets a specific document to the active document and sets the other to inactive
        /// </summary>
        /// <param name="docs">the documents with their active state</param>
        Task<SellenorList<TrailerDocument4SetActive>> SetActiveAsync(
            List<TrailerDocument4SetActive> docs,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes one or more trailer documents for the ids given.
        /// </summary>
        /// <returns>a <see cref="DeleteMultipleResult"/> with lists of deleted and not deleted ids</returns>
        Task<DeleteMultipleResult> DeleteAsync(
            IEnumerable<long> ids,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes an existing trailer document for the id given.
        /// </summary>
        Task DeleteAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the trailer document as html
        /// </summary>
        /// <param name="id">the trailer document id</param>
        /// <param name="resolveImages">if set, image keys in the trailer document will be resolved to embedded base64 strings</param>
        Task<string> GetHtmlDataAsync(long id, bool resolveImages = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the trailer document as plain text
        /// </summary>
        /// <param name="id">the trailer document id</param>
        Task<string> GetTextDataAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns a list of data sources defined for documents.
        /// (Used as data providers for resolving tags in the target template / document resolver.)
        /// </summary>
        Task<IEnumerable<TrailerDataSource4Document>> GetDataSourcesAsync();
    }
}
