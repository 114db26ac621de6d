using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// Service class providing CRUD operations for <see cref="TrailerImage"/>
    /// </summary>
    /// <inheritdoc cref="IScopedService"/>
    public interface ITrailerImageService
    {

        /// <summary>
        /// Retrieves a trailer images data from the database for the given id.
        /// </summary>
        /// <returns>The <see cref="HttpResponseMessage"/> of the requested trailer image.</returns>
        Task<HttpResponseMessage> GetDataAsync(
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves a list of all available trailer images from the database.
        /// </summary>
        /// <returns>A <see cref="SellenorList{TrailerImage}"/> containing all trailer images.</returns>
        Task<SellenorListTotal<TrailerImage>> GetAllAsync(
            PagedTrailerImageRequest request = null,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves a trailer image for the given id from the database.
        /// </summary>
        /// <returns>The <see cref="TrailerImage"/> of the requested trailer image.</returns>
        Task<TrailerImage> GetAsync(
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Root method to create a new trailer image from an uploaded file.
        /// Used as a base to create a new trailer image with additional properties.
        /// </summary>
        /// <returns>The <see cref="TrailerImage"/> of the requested trailer image.</returns>
        Task<TrailerImage> GetTemplateAsync(
            string schemaname,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates a new trailer image in the database.
        /// </summary>
        /// <returns>The <see cref="TrailerImage"/> of the new trailer image.</returns>
        Task<TrailerImage> CreateAsync(
            string schemaname,
            TrailerImage image,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates a trailer image for the given id in the database.
        /// </summary>
        /// <returns>The updated <see cref="TrailerImage"/> of the trailer image.</returns>
        Task<TrailerImage> UpdateAsync(
            long id, 
            TrailerImage image, 
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes one or more trailer images for the ids given.
        /// </summary>
        /// <returns>A <see cref="DeleteMultipleResult"/> with lists of deleted and not deleted ids</returns>
        Task<DeleteMultipleResult> DeleteAsync(
            IEnumerable<long> ids,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes a trailer image for the given id.
        /// </summary>
        Task DeleteAsync(long id,
            CancellationToken cancellationToken = default);
    }
}
