/*
 * Exposes notification templates over HTTP for configuration clients: it lists, reads, creates,
 * updates and deletes templates, and looks up the variables a template may use by admin
 * notification type, job type or notification type. Each action passes its arguments straight to
 * the injected INotificationTemplateService. For template results, it calls Protect with the
 * injected data protector on any non-null result before returning it. Access is checked at class
 * level by WCAuthorizeConfig and per action by WCActionAuthorize against the Perm_NotificationTPL
 * permission class. Write actions carry WCActionModifiesConfig, and reads carry CacheConfigLoad.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.NotificationTemplates;
using MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.TemplateVariables;
using Swashbuckle.Swagger.Annotations;
using TC.Poco;
using static TC.Root;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config
{
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/notificationtpl")]
    public class NotificationTemplateController : ApiController
    {
        /// <summary>
        /// Tag that groups every action of this controller under one heading in the Swagger UI;
        /// each SwaggerOperation attribute uses it.
        /// </summary>
        private const string SwaggerDisplayName = "Notification templates";

        private readonly INotificationTemplateService _notificationTemplateService;
        /// <summary>
        /// Used only to call Protect on returned templates; unlike the service, it is stored
        /// without a null check.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// The permission class and action names are combined in each WCActionAuthorize check and
        /// put into the Swagger 403 text, so GetAll requires Perm_NotificationTPL:View; changing a
        /// value changes both the enforced and the documented permission.
        /// </summary>
        private const string PermissionClass = "Perm_NotificationTPL";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";

        public NotificationTemplateController(INotificationTemplateService notificationTemplateService, IDataProtector dataProtector)
        {
            // Throws at construction when the service is missing, so every action can call it
            // without a check.
            this._notificationTemplateService = notificationTemplateService ?? throw new ArgumentNullException(nameof(notificationTemplateService));
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// The optional override is a nullable simple type, so Web API binds it from the query
        /// string and passes null when it is absent; it reaches the service unchanged.
        /// </summary>
        [HttpGet]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access notification templates [{PermissionClass}:{PermissionView}]")]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        public async Task<SellenorList<NotificationTPL>> GetAll(OverrideOption? @override = null)
        {
            var result = await _notificationTemplateService.GetAllAsync(@override);
            // Null-conditional: a null list from the service is returned as null without
            // protection; otherwise the whole list is protected before serialization.
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// The {id:long} constraint means only integer ids match this route; a non-numeric segment
        /// does not bind here at all.
        /// </summary>
        [HttpGet]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access notification templates [{PermissionClass}:{PermissionView}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"Requested notification template was not found")]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        public async Task<NotificationTPL> GetSingle(long id, OverrideOption? @override = null)
        {
            var result = await _notificationTemplateService.GetAsync(id, @override);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// Returns the object the service hands back, protected, rather than echoing the posted
        /// template.
        /// </summary>
        [HttpPost]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to create notification templates [{PermissionClass}:{PermissionCreate}]")]
        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        public async Task<NotificationTPL> CreateSingle([FromBody] NotificationTPL poco)
        {
            var result = await _notificationTemplateService.CreateAsync(poco);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// The route id and the body are passed to the service separately; this action does not
        /// compare the id with anything inside the body.
        /// </summary>
        [HttpPut]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to update notification templates [{PermissionClass}:{PermissionEdit}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"Notification template to update was not found")]
        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        public async Task<NotificationTPL> UpdateSingle(long id, [FromBody] NotificationTPL poco)
        {
            var result = await _notificationTemplateService.UpdateAsync(id, poco);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// No verb attribute is present, so Web API's naming convention maps this Delete-prefixed
        /// action to HTTP DELETE; renaming it would change its verb. The service's bulk result
        /// becomes the HTTP response through CreateResponseMessage.
        /// </summary>
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete notification templates [{PermissionClass}:{PermissionDelete}]")]
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
        {
            var result = await _notificationTemplateService.DeleteAsync(ids);
            return result.CreateResponseMessage();
        }

        /// <summary>
        /// Returns Task, so a completed call yields 204 No Content. Not-found or still-referenced
        /// cases are raised by the service, not here. It relies on the same Delete-prefix verb
        /// convention as DeleteMulti.
        /// </summary>
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete notification templates [{PermissionClass}:{PermissionDelete}]")]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Notification template still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"Notification template to delete was not found")]
        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        public async Task DeleteSingle(long id)
        {
            await _notificationTemplateService.DeleteAsync(id);
        }

        /// <summary>
        /// The three variable lookups share one shape: the route segment binds to an enum, by name
        /// or number, and the service's variable list is returned as is, with no Protect call. They
        /// require Edit rather than View.
        /// </summary>
        [HttpGet]
        [Route("variables/adminNotificationType/{adminTemplateType}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to get notification template variables [{PermissionClass}:{PermissionEdit}]")]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetNotificationVariablesByAdminNotificationType), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        public async Task<IEnumerable<NotificationTemplateVariable>> GetNotificationVariablesByAdminNotificationType(AdminTemplateType adminTemplateType)
        {
            return await _notificationTemplateService.GetTemplateVariablesByAdminNotificationType(adminTemplateType);
        }

        /// <summary>
        /// Same pattern as the admin-type lookup, keyed by JobTypes.
        /// </summary>
        [HttpGet]
        [Route("variables/jobType/{jobType}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to get notification template variables [{PermissionClass}:{PermissionEdit}]")]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetNotificationVariablesByJobType), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        public async Task<IEnumerable<NotificationTemplateVariable>> GetNotificationVariablesByJobType(JobTypes jobType)
        {
            return await _notificationTemplateService.GetTemplateVariablesByJobType(jobType);
        }

        /// <summary>
        /// Same pattern again, keyed by TemplateType.
        /// </summary>
        [HttpGet]
        [Route("variables/notificationType/{notificationType}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to get notification template variables [{PermissionClass}:{PermissionEdit}]")]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetNotificationVariablesByNotificationType), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        public async Task<IEnumerable<NotificationTemplateVariable>> GetNotificationVariablesByNotificationType(TemplateType notificationType)
        {
            return await _notificationTemplateService.GetTemplateVariablesByNotificationType(notificationType);
        }
    }
}
