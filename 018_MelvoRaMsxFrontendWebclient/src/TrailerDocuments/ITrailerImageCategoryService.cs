using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// Service class providing CRUD operations for <see cref="TrailerImageCategory"/>
    /// </summary>
    /// <inheritdoc cref="IScopedService"/>
    public interface ITrailerImageCategoryService
    {
        /// <summary>
        /// Retrieves a list of all available image categories from the database.
        /// </summary>
        /// <returns>A <see cref="SellenorList{T}"/> containing all image categories.</returns>
        Task<SellenorList<TrailerImageCategory>> GetAllAsync(
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves an image category for the given id from the database.
        /// </summary>
        /// <returns>The <see cref="TrailerImageCategory"/> of the requested image category.</returns>
        Task<TrailerImageCategory> GetAsync(
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates a new image category in the database.
        /// </summary>
        /// <returns>The <see cref="TrailerImageCategory"/> of the new image category.</returns>
        Task<TrailerImageCategory> CreateAsync(
           TrailerImageCategory cat,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates an image category for an given id in the database
        /// </summary>
        /// <returns>The updated <see cref="TrailerImageCategory"/> of the trailer image category.</returns>
        Task<TrailerImageCategory> UpdateAsync(
            long id,
            TrailerImageCategory cat,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes one or more document atta categoriy for the ids given.
        /// </summary>
        /// <returns>a <see cref="DeleteMultipleResult"/> with lists of deleted and not deleted ids</returns>
        Task<DeleteMultipleResult> DeleteAsync(
            IEnumerable<long> ids,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes an existing categoriy for the id given.
        /// </summary>
        Task DeleteAsync(long id, CancellationToken cancellationToken = default);
    }
}
