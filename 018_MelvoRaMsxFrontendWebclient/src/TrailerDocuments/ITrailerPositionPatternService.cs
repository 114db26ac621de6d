using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// Service class providing CRUD operations for <see cref="TrailerPositionPattern"/>
    /// </summary>
    /// <inheritdoc cref="IScopedService"/>
    public interface ITrailerPositionPatternService
    {
        /// <summary>
        /// Retrieves a list of all available trailer position patterns from the database.
        /// </summary>
        /// <returns>A <see cref="SellenorListTotal{T}"/> containing all trailer position patterns.</returns>
        Task<SellenorListTotal<TrailerPositionPattern>> GetAllAsync(
            PagedTrailerPositionPatternRequest request = null, 
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves a trailer position pattern from the database for the given id.
        /// </summary>
        /// <returns>The <see cref="TrailerPositionPattern"/> of the requested trailer position pattern.</returns>
        Task<TrailerPositionPattern> GetAsync(
            long id,
            OverrideOption? overrideOptions = default, 
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates a new trailer position pattern in the database.
        /// </summary>
        /// <returns>The <see cref="TrailerPositionPattern"/> of the new position pattern .</returns>
        Task<TrailerPositionPattern> CreateAsync(
            TrailerPositionPattern positionPattern,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates an position pattern for an given id in the database
        /// </summary>
        /// <returns>The updated <see cref="TrailerPositionPattern"/> of the position pattern.</returns>
        Task<TrailerPositionPatternEdit> UpdateAsync(
            long id,
            TrailerPositionPatternEdit positionPattern,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes one or more trailer position pattern for the ids given.
        /// </summary>
        /// <returns>a <see cref="DeleteMultipleResult"/> with lists of deleted and not deleted ids</returns>
        Task<DeleteMultipleResult> DeleteAsync(
            IEnumerable<long> ids,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes a trailer position pattern for the id given.
        /// </summary>
        Task DeleteAsync(
            long id, 
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves an empty trailer position pattern, containing all reference objects
        /// </summary>
        Task<TrailerPositionPattern> GetTemplateAsync(
            CancellationToken cancellationToken = default);
    }
}
