/*
 * Builds clerk notification previews as HTTP responses: HTML with images, or plain text. The
 * caller supplies a MIME type resolver.
 */
using System.Net.Http;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {
  
public interface IResolverPreview {

HttpResponseMessage CreateClerkHtmlPreview(
      RequestNotificationPreview poco, string html, SellenorDBCollection<Clerk.Image> images
      , IMimeTypeResolver mimeTypeResolver
      );
  HttpResponseMessage CreateClerkTextPreview(
      RequestNotificationPreview poco, string text
      , IMimeTypeResolver mimeTypeResolver);
}

}
