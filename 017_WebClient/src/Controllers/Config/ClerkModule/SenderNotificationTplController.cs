/*
 * Exposes the clerk module's sender/VIP notification templates as Web API endpoints under
 * api/tellavel/clerk/notification/sender. Each read or write action checks a
 * Perm_Clerk_SenderNotificationTpl permission through an attribute and calls the injected
 * ISenderNotificationTemplatesService. It then runs Protect with the injected data protector on
 * any non-null template or list before returning it. The two preview actions go to a separate
 * ISenderNotificationPreviewService and pass its HTTP response straight through without Protect.
 * The three services, set once in the constructor, are the only state.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using Clerk.Poco;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Attributes;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using WebClient.Filters;
using System.Net;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config.ClerkModule
{
    /// <summary>
    /// Class that handles the sender notification templates.
    /// </summary>
    [RoutePrefix("api/tellavel/clerk/notification/sender")]
    [WCAuthorizeConfig]
    public class SenderNotificationTplController : ApiController
    {
        #region Constants
        /// <summary>
        /// These must remain const because they feed attribute arguments and constant interpolated
        /// strings in the Swagger annotations. Unlike the policy controller there is no extra
        /// action permission, and the previews reuse View.
        /// </summary>
        private const string SwaggerDisplayName = "Clerk - Sender/VIP notification templates";
        private const string PermissionClass = "Perm_Clerk_SenderNotificationTpl";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";
        #endregion

        #region Fields
        /// <summary>
        /// Serves every action except the two previews, including both delete forms.
        /// </summary>
        private readonly ISenderNotificationTemplatesService _notificationTemplatesService;
        /// <summary>
        /// Used only by PreviewHtml and PreviewText.
        /// </summary>
        private readonly ISenderNotificationPreviewService _notificationPreviewService;
        /// <summary>
        /// Applied through Protect to each template or list that is returned; preview and delete
        /// responses do not pass through it.
        /// </summary>
        private readonly IDataProtector _dataProtector;
        #endregion

        #region Lifecycle
        /// <summary>
        /// Ctor.
        /// </summary>
        public SenderNotificationTplController(ISenderNotificationTemplatesService notificationTemplatesService,
                                               ISenderNotificationPreviewService notificationPreviewService,
                                               IDataProtector dataProtector)
        {
            _notificationTemplatesService = notificationTemplatesService;
            _notificationPreviewService = notificationPreviewService;
            _dataProtector = dataProtector;
        }
        #endregion

        #region API methods
        /// <summary>
        /// Gets all sender notifications.
        /// </summary>
        [Route("")]
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access sender/VIP notification templates [{PermissionClass}:{PermissionView}]")]
        public async Task<SellenorList<NotificationTpl>> GetAll()
        {
            // Protect is skipped when the service returns null, and the null is returned
            // unchanged. The nameof argument to WCActionAuthorize ties the filter's string to the
            // method name, so renaming the method changes it.
            SellenorList<NotificationTpl> tmp = await _notificationTemplatesService.GetAllAsync();
            tmp?.Protect(_dataProtector);
            return tmp;
        }

        /// <summary>
        /// Gets a single notification template by id.
        /// </summary>
        [Route("{id:long}")]
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access sender/VIP notification templates [{PermissionClass}:{PermissionView}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested sender/VIP notification was not found")]
        public async Task<NotificationTpl> GetSingle(long id)
        {
            // The {id:long} constraint keeps non-numeric segments from matching this route; the
            // 404 listed above is not raised in this body.
            NotificationTpl notification = await _notificationTemplatesService.GetAsync(id);
            notification?.Protect(_dataProtector);
            return notification;
        }

        /// <summary>
        /// Creates a single notification.
        /// </summary>
        [Route("")]
        [HttpPost]
        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to create sender/VIP notification templates [{PermissionClass}:{PermissionCreate}]")]
        public async Task<NotificationTpl> CreateSingle([FromBody] NotificationTpl tpl)
        {
            // Creation shares the empty route with GetAll and DeleteMulti, and the verb alone
            // (POST, GET or DELETE) selects among them. The new template returned by the service
            // is protected before being sent.
            NotificationTpl newnotification = await _notificationTemplatesService.CreateAsync(tpl);
            newnotification?.Protect(_dataProtector);
            return newnotification;
        }

        /// <summary>
        /// Updates a single notification template.
        /// </summary>
        [Route("{id:long}")]
        [HttpPut]
        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to update sender/VIP notification templates [{PermissionClass}:{PermissionEdit}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Sender/VIP notification to update was not found")]
        public async Task<NotificationTpl> UpdateSingle(long id, [FromBody] NotificationTpl tpl)
        {
            // The route id and the body are both forwarded, and any check that they agree is left
            // to the service.
            NotificationTpl updatednotification = await _notificationTemplatesService.UpdateAsync(id, tpl);
            updatednotification?.Protect(_dataProtector);
            return updatednotification;
        }

        /// <summary>
        /// Deletes multiple notifications by ids.
        /// </summary>
        [Route("")]
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete sender/VIP notification templates [{PermissionClass}:{PermissionDelete}]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
        {
            // Lacking a verb attribute, this action and DeleteSingle are mapped to DELETE by the
            // Delete name prefix. The response is built from the service's DeleteMultipleResult
            // rather than returned as data.
            DeleteMultipleResult result = await _notificationTemplatesService.DeleteAsync(ids);
            return result.CreateResponseMessage();
        }

        /// <summary>
        /// Deletes a single notification template.
        /// </summary>
        [Route("{id:long}")]
        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete sender/VIP notification templates [{PermissionClass}:{PermissionDelete}]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Sender/VIP notification still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Sender/VIP notification to delete was not found")]
        public async Task DeleteSingle(long id)
        {
            // The 412 entry documents deleting a template that is still referenced; this body only
            // awaits the service, so that status is not raised here.
            await _notificationTemplatesService.DeleteAsync(id);
        }

        /// <summary>
        /// Renders an HTML preview of a single sender notification.
        /// </summary>
        [Route("{id:long}/html")]
        [HttpPost]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(PreviewHtml), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to preview sender/VIP notification templates [{PermissionClass}:{PermissionView}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested Sender/VIP notification was not found")]
        public HttpResponseMessage PreviewHtml([FromUri] long id, [FromBody] RequestNotificationPreview poco)
        {
            // Although this is a POST, it carries CacheConfigLoad and the View permission like the
            // read actions, not WCActionModifiesConfig. The id comes from the URI and the preview
            // request from the body, and the service's response is returned unchanged without
            // Protect.
            return _notificationPreviewService.PreviewHtml(id, poco);
        }

        /// <summary>
        /// Renders a text preview of a single sender notification.
        /// </summary>
        [Route("{id:long}/text")]
        [HttpPost]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(PreviewText), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to preview sender/VIP notification templates [{PermissionClass}:{PermissionView}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested Sender/VIP notification was not found")]
        public HttpResponseMessage PreviewText([FromUri] long id, [FromBody] RequestNotificationPreview poco)
        {
            // Matches PreviewHtml in its checks and inputs, differing only in the text route and
            // the service method called.
            return _notificationPreviewService.PreviewText(id, poco);
        }
        #endregion
    }
}
