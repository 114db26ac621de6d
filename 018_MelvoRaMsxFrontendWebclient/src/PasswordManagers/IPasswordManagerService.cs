using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using TC.Poco;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers
{
    /// <summary>
    /// Service that provides CRUD operations with backend data
    /// </summary>
    public interface IPasswordManagerService
    {
        /// <summary>
        /// Gets all password managers, optionally with references resolved
        /// </summary>
        /// <param name="referenceHandling">How to handle references</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<SellenorList<PwdMgmt>> GetAllAsync(ReferenceHandling referenceHandling = ReferenceHandling.IncludeReferences, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets a single password manager identified by primary key
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PwdMgmt> GetAsync(long id, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Gets the password manager template
        /// </summary>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PwdMgmt> GetTemplateAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates new password manager
        /// </summary>
        /// <param name="pm">Password manager to create</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PwdMgmt> CreateAsync(PwdMgmt pm, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Updates password manager
        /// </summary>
        /// <param name="id">The id of the password manager marked for updating</param>
        /// <param name="pm">The password manager to replace with</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<PwdMgmt> UpdateAsync(long id, PwdMgmt pm, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes password managers by ids
        /// </summary>
        /// <param name="ids">Ids of the password managers to delete</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes password manager by primary key, doesn't throw exception if it doesn't exist
        /// </summary>
        /// <param name="id">Primary key</param>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task DeleteAsync(long id,CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets all database connections
        /// </summary>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<IEnumerable<DBConnection.ReferenceObject>> GetDbConnectionsAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets all notification templates
        /// </summary>
        /// <param name="cancellationToken">Cancellation token that can be used to cancel task</param>
        Task<IEnumerable<NotificationTPL.ReferenceObject>> GetNotificationTemplatesAsync(CancellationToken cancellationToken = default);
    }
}
