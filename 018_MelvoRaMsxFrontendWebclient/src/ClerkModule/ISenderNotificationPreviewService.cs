/*
 * Renders a template's preview as an HTTP response, in HTML or text.
 */
using System.Net.Http;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {

  public interface ISenderNotificationPreviewService {
    HttpResponseMessage PreviewHtml(long id, RequestNotificationPreview poco);
    HttpResponseMessage PreviewText(long id, RequestNotificationPreview poco);
  }
  
}
