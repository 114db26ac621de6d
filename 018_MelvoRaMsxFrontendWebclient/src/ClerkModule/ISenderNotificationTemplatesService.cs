/*
 * Declares async CRUD operations for sender notification templates, with an optional
 * CancellationToken on each. Unlike the deputy templates, there are no preview or reference
 * methods.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Threading;
using System.Threading.Tasks;
using Clerk.Poco;
using MelvoRa.Gemini.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {

  public interface ISenderNotificationTemplatesService {
    //vanilla CRUD methods
    Task<SellenorList<NotificationTpl>> GetAllAsync(CancellationToken cancellationToken=default);
    Task<NotificationTpl> GetAsync(long id, CancellationToken cancellationToken=default);
    Task<NotificationTpl> CreateAsync(NotificationTpl tpl, CancellationToken cancellationToken=default);
    Task<NotificationTpl> UpdateAsync(long id, NotificationTpl tpl, CancellationToken cancellationToken=default);
    /// <summary>
    /// Bulk delete returns a DeleteMultipleResult; the single-id overload returns a bare Task.
    /// </summary>
    Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken=default);
    Task DeleteAsync(long id, CancellationToken cancellationToken=default);
  }

}
