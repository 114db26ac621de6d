/*
 * Serves HTML and text previews of a stored sender notification template. Each method loads the
 * template by id, requiring the view right, and passes its HTML body and images, or its text body,
 * to IResolverPreview. A null request is replaced by an empty one, so the preview renders without
 * absentee, deputy, subject or dates.
 */
using Clerk;
using Clerk.Poco;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.ImageProcessing;
using MelvoRa.Msx.Frontend.Webclient.Timezones;
using Microsoft.Extensions.Logging;
using ObjAccess;
using System.Net.Http;
using NotificationTpl = Clerk.Poco.NotificationTpl;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule
{
    public class SenderNotificationPreviewService : ISenderNotificationPreviewService
    {
        private readonly ILogger<SenderNotificationPreviewService> _logger;
        private readonly IControllerServices<NotificationTpl, SenderNotificationTpl> _notificationService;
        private readonly IMimeTypeResolver _mimeTypeResolver;
        private readonly IResolverPreview _resolverPreview;

        /// <summary>
        /// Initializes a new instance of the <see cref="SenderNotificationPreviewService"/> class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="notificationService"/>
        /// <param name="mimeTypeResolver"></param>
        /// <param name="resolverPreview"></param>
        public SenderNotificationPreviewService(
            ILogger<SenderNotificationPreviewService> logger,
            IControllerServices<NotificationTpl, SenderNotificationTpl> notificationService,
            IMimeTypeResolver mimeTypeResolver,
            IResolverPreview resolverPreview
            )
        {
            _logger = logger;
            _notificationService = notificationService;
            _mimeTypeResolver = mimeTypeResolver;
            _resolverPreview = resolverPreview;
        }

        /// <inheritdoc />
        public HttpResponseMessage PreviewHtml(long id, RequestNotificationPreview poco)
        {
            // With an empty request there are no directory identifiers, so no users are looked up.
            // ResolveImages stays null, so images are still resolved.
            poco = poco ?? new RequestNotificationPreview();
            // GetSingle is asked for the View access right. The access right it reports back is
            // discarded.
            SenderNotificationTpl catchphraseTemplate = _notificationService.GetSingle(id, parameters =>
            {
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            }, out AccessRight _);
            // The template's Images collection is what the image pass turns into data URLs.
            var response = _resolverPreview.CreateClerkHtmlPreview(poco, catchphraseTemplate.BodyHtml, catchphraseTemplate.Images, _mimeTypeResolver);
            return response;
        }

        /// <inheritdoc />
        public HttpResponseMessage PreviewText(long id, RequestNotificationPreview poco)
        {
            poco = poco ?? new RequestNotificationPreview();
            SenderNotificationTpl catchphraseTemplate = _notificationService.GetSingle(id, parameters =>
            {
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            }, out AccessRight _);
            // The text preview uses BodyText only, so the template's images play no part.
            var response = _resolverPreview.CreateClerkTextPreview(poco, catchphraseTemplate.BodyText, _mimeTypeResolver);
            return response;
        }
    }
}
