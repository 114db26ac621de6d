using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;
using OBDALIA.Poco;


namespace MelvoRa.Msx.Frontend.Webclient.GlobalRules
{
    /// <summary>
    /// Service that provides access to global rules
    /// </summary>
    public interface IGlobalRulesService
    {
        /// <summary>
        /// Gets all global rules
        /// </summary>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorList<GlobalRule>> GetAllAsync(CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Gets a single global rule identified by primary key
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<GlobalRule> GetAsync(long id, CancellationToken cancellationToken = default);
       
        /// <summary>
        /// Creates new global rule
        /// </summary>
        /// <param name="globalRule">Global rule to create</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<GlobalRule> CreateAsync(GlobalRule globalRule,CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Updates global rule
        /// </summary>
        /// <param name="id">The id of the global rule marked for updating</param>
        /// <param name="globalRule">The global rule to replace with</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<GlobalRule> UpdateAsync(long id, GlobalRule globalRule,CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Deletes global rules by ids
        /// </summary>
        /// <param name="ids">Ids of the global rules to delete</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes global rule by primary key, doesn't throw exception if it doesn't exist
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task DeleteAsync(long id,CancellationToken cancellationToken = default);
    }
}
