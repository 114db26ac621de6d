using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using TC.Poco;
using static TC.Poco.ChainBase;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs
{
    /// <summary>
    /// Trailer policy service that provides CRUD operations with backend data
    /// </summary>
    public interface ITrailerPolicyService
    {
        /// <summary>
        /// Gets all trailer policies
        /// </summary>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorList<TrailerPolicy>> GetAllAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets single trailer policy by id
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<TrailerPolicy> GetAsync(long id, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Gets trailer policy with all parameters set to their default values
        /// </summary>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<TrailerPolicy> GetTemplateAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets all reference objects
        /// </summary>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<IEnumerable<ReferenceObject>> GetChainsAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates new trailer policy
        /// </summary>
        /// <param name="job">Trailer policy to create</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<TrailerPolicy> CreateAsync(TrailerPolicy job, CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates trailer policy 
        /// </summary>
        /// <param name="id">The id of the trailer policy marked for updating</param>
        /// <param name="job">The trailer policy to replace with</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<TrailerPolicy> UpdateAsync(long id, TrailerPolicy job, CancellationToken cancellationToken = default);

        /// <summary>
        /// Activates/deactivates trailer policies
        /// </summary>
        /// <param name="items">Trailer policies to change setting</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorList<JobBase4SetActive>> SetActiveAsync(List<JobBase4SetActive> items, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Changes trailer policies order
        /// </summary>
        /// <param name="items">Trailer policies to change order</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorList<TrailerPolicy4Reorder>> ChangeOrderAsync(List<TrailerPolicy4Reorder> items, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes trailer policies by ids
        /// </summary>
        /// <param name="ids">Ids of the trailer policies to delete</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Deletes trailer policy by id, doesn't throw if it doesn't exit in system
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task DeleteAsync(long id, CancellationToken cancellationToken = default);
    }
}
