/*
 * Declares deputy notification template operations: list, references, read, create, update and
 * delete. It adds text and HTML previews that return an HttpResponseMessage. Unlike the sender
 * templates, no method takes a CancellationToken.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Clerk.Poco;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Net.Http;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {

  public interface IDeputyNotificationTplService {
    // vanilla CRUD methods
    Task<SellenorList<NotificationTpl>> GetAllAsync();
    /// <summary>
    /// Returns lightweight reference objects rather than full templates.
    /// </summary>
    Task<IEnumerable<NotificationTpl.ReferenceObject>> GetAllReferences();
    Task<NotificationTpl> GetAsync(long id);
    Task<NotificationTpl> CreateAsync(NotificationTpl tpl);
    Task<NotificationTpl> UpdateAsync(long id, NotificationTpl tpl);
    Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids);
    Task DeleteAsync(long id);

    // preview methods
    Task<HttpResponseMessage> PreviewTextAsync(long id, RequestNotificationPreview poco);
    Task<HttpResponseMessage> PreviewHtmlAsync(long id, RequestNotificationPreview poco);
  }

}
