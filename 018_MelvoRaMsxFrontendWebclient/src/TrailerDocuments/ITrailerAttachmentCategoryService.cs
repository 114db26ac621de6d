using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using OBDALIA.Poco;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// Service class providing CRUD operations for <see cref="TrailerAttaCategory"/>
    /// </summary>
    /// <inheritdoc cref="IScopedService"/>
    public interface ITrailerAttachmentCategoryService
    {
        /// <summary>
        /// Retrieves a list of all available trailer attachment categories from the database.
        /// </summary>
        /// <returns>A <see cref="SellenorList{T}"/> containing all trailer attachment categories.</returns>
        Task<SellenorList<TrailerAttaCategory>> GetAllAsync(
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves a trailer attachment categories from the database for the given id.
        /// </summary>
        /// <returns>The <see cref="TrailerAttaCategory"/> of the requested trailer attachment category.</returns>
        Task<TrailerAttaCategory> GetAsync(
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates a new trailer attachment category in the database.
        /// </summary>
        /// <returns>The <see cref="TrailerAttaCategory"/> of the new trailer attachment category.</returns>
        Task<TrailerAttaCategory> CreateAsync(
            TrailerAttaCategory trailerAttachemntCategory,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates an atttachment category for an given id in the database
        /// </summary>
        /// <returns>The updated <see cref="TrailerAttaCategory"/> of the trailer attachment category.</returns>
        Task<TrailerAttaCategory> UpdateAsync(
            long id,
            TrailerAttaCategory trailerAttachemntCategory,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes one or more attachment category for the ids given.
        /// </summary>
        /// <returns>a <see cref="DeleteMultipleResult"/> with lists of deleted and not deleted ids</returns>
        Task<DeleteMultipleResult> DeleteAsync(
            IEnumerable<long> ids,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes an attachment category for the id given.
        /// </summary>
        Task DeleteAsync(long id, CancellationToken cancellationToken = default);
    }
}
