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
    /// Service class providing CRUD operations for <see cref="TrailerAtta"/>
    /// </summary>
    /// <inheritdoc cref="IScopedService"/>
    public interface ITrailerAttachmentService
    {

        /// <summary>
        /// Retrieves a list of all available trailer attachments from the database.
        /// </summary>
        /// <returns>A <see cref="SellenorList{T}"/> containing all trailer attachments.</returns>
        Task<SellenorListTotal<TrailerAtta>> GetAllAsync(
            PagedTrailerAttachmentRequest request = null,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves a trailer attachments data from the database for the given id.
        /// </summary>
        /// <returns>The <see cref="HttpResponseMessage"/> of the requested trailer attachment.</returns>
        Task<HttpResponseMessage> GetDataAsync(
           long id,
           CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves a trailer attachments meta data from the database for the given id.
        /// </summary>
        /// <returns>The <see cref="TrailerAtta"/> of the requested trailer attachment.</returns>
        Task<TrailerAtta> GetAsync(
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Root method to retrieve a empty <see cref="TrailerAtta"/> from an uploaded file.
        /// Used as a base to create a new trailer attachemnts with additional properties.
        /// </summary>
        Task<TrailerAtta> GetTemplateAsync(
            string schemaname,
            CancellationToken cancellationToken = default);

        /// <summary>
        ///  Crates a new atttachment in the database
        /// </summary>
        /// <returns>The new inserted <see cref="TrailerAtta"/>.</returns>
        Task<TrailerAtta> CreateAsync(
            string schemaname,
            TrailerAtta atta,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates an atttachment for an given id in the database
        /// </summary>
        /// <returns>The updated <see cref="TrailerAtta"/>.</returns>
        Task<TrailerAtta> UpdateAsync(
            long id,
            TrailerAtta atta,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes one or more trailer atta for the ids given.
        /// </summary>
        /// <returns>a <see cref="DeleteMultipleResult"/> with lists of deleted and not deleted ids</returns>
        Task<DeleteMultipleResult> DeleteAsync(
            IEnumerable<long> ids,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes an existing atta for the id given.
        /// </summary>
        Task DeleteAsync(long id, CancellationToken cancellationToken = default);
    }
}
