using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.WordLists
{
    /// <summary>
    /// Service class providing CRUD operations for TrailerChecker <see cref="WordList"/>
    /// </summary>
    /// <inheritdoc cref="IScopedService"/>
    public interface IWordListService
    {
        /// <summary>
        /// Retrieves a list of all available word lists from the database.
        /// </summary>
        /// <inheritdoc cref="IScopedService"/>
        /// <param name="overrideOptions">determines how the overrides will be read</param>
        /// <returns>A <see cref="SellenorList{T}"/> containing all available word lists.</returns>
        Task<SellenorList<WordList>> GetAllAsync(
            OverrideOption? overrideOptions = default,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieves a word list from the database.
        /// </summary>
        /// <inheritdoc cref="IScopedService"/>
        /// <param name="overrideOptions">determines how the overrides will be read</param>
        /// <returns>The <see cref="WordList"/> of the requested word list.</returns>
        Task<WordList> GetAsync(
            long id,
            OverrideOption? overrideOptions = default,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates a new word list in database.
        /// </summary>
        /// <inheritdoc cref="IScopedService"/>
        /// <returns>The <see cref="WordList"/> of the new word list.</returns>
        Task<WordList> CreateAsync(
            WordList poco,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates a word list for the given id in database.
        /// </summary>
        /// <inheritdoc cref="IScopedService"/>
        /// <returns>The updated <see cref="WordList"/>.</returns>
        Task<WordList> UpdateAsync(
            long id,
            WordList poco,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes one or more word lists for the ids given.
        /// </summary>
        /// <inheritdoc cref="IScopedService"/>
        /// <returns>a <see cref="DeleteMultipleResult"/> with lists of deleted and not deleted ids</returns>
        Task<DeleteMultipleResult> DeleteAsync(
            IEnumerable<long> ids,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes a word list for the given id.
        /// </summary>
        /// <inheritdoc cref="IScopedService"/>
        Task DeleteAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates an empty word list.
        /// </summary>
        /// <returns>The reference objects of an empty <see cref="WordList"/>.</returns>
        Task<IEnumerable<WordList.ReferenceObject>> GetTemplateAsync(
            CancellationToken cancellationToken = default);
    }
}
