using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config.ClerkModule
{
    /// <summary>
    /// Controller for deputy notifications
    /// </summary>
    /// <remarks>
    /// This controller defines the routes that can be called from the WebClient
    /// to deal with deputy notifications. The API enables fetching a list of all
    /// deputy notifications, as well as getting, adding, modifying and deleting
    /// deputy notifications via different http methods like GET, POST, PUT and
    /// DELETE. The general format for routes is "api/tellavel/clerk/notification/deputy". The
    /// generic routes do not take any parameters, but also return HTTP errors in
    /// case something doesn't work:
    ///
    /// - HTTP 500 Internal Server Error if some of the custom logic has a faulty implementation
    /// - HTTP 403 Forbidden if accessing the API without a login
    /// - HTTP 405 Method not allowed if the HTTP method is not supported
    /// 
    /// The routes that deal with a specific deputy notification use the additional
    /// route parameter "id" to reference a specific deputy notification. Access to them
    /// can be restricted via a permission system. See the description of methods for details.
    ///
    /// Permissions:
    ///
    /// In addition to the above listed reasons for a HTTP error response
    /// some methods are blocked by permissions. Here is a list:
    /// 
    /// - GetAll - Perm_Clerk_DeputyNotificationTpl:View
    /// - GetSingle - Perm_Clerk_DeputyNotificationTpl:View
    /// - CreateSingle - Perm_Clerk_DeputyNotificationTpl:Create
    /// - UpdateSingle - Perm_Clerk_DeputyNotificationTpl:Edit
    /// - DeleteSingle - Perm_Clerk_DeputyNotificationTpl:Delete
    /// 
    /// Standard output:
    ///
    /// The access methods will return POCOs containing a deputy notification if a permission is granted, otherwise
    /// the described HTTP errors can occur.
    /// 
    /// At this time, there is no checking explicit input.
    /// </remarks>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/clerk/notification/deputy")]
    public class DeputyNotificationTplController : ApiController
    {
        /// <summary>
        /// The display name for this controller in swagger documentation
        /// </summary>
        private const string SwaggerDisplayName = "Clerk - Deputy notification templates";

        /// <summary>
        /// The name of the permission class used by these operations.
        /// </summary>
        private const string PermissionClass = "Perm_Clerk_DeputyNotificationTpl";

        /// <summary>
        /// The name of the permission 'View'.
        /// </summary>
        private const string PermissionView = "View";

        /// <summary>
        /// The name of the permission 'Create'.
        /// </summary>
        private const string PermissionCreate = "Create";

        /// <summary>
        /// The name of the permission 'Edit'.
        /// </summary>
        private const string PermissionEdit = "Edit";

        /// <summary>
        /// The name of the permission 'Delete'.
        /// </summary>
        private const string PermissionDelete = "Delete";

        /// <summary>
        /// The only service for templates; every action here delegates its work to it.
        /// </summary>
        private readonly IDeputyNotificationTplService _deputyNotificationTplService;

        /// <summary>
        /// Used on every template result before it leaves the controller. Preview responses are
        /// returned as built by the service and are not passed through it here.
        /// </summary>
        private readonly IDataProtector _dataProtector;


        /// <summary>
        /// The parameter is called notificationService, but it is stored as the template service.
        /// </summary>
        public DeputyNotificationTplController(IDeputyNotificationTplService notificationService, IDataProtector dataProtector)
        {
            _deputyNotificationTplService = notificationService;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// Returns a list of all available deputy notifications in the system.
        /// </summary>
        /// 
        /// <returns>
        /// If the user has the necessary permission set, this method
        /// will return a <see cref="SellenorList{T}"/> of <see cref="Clerk.Poco.NotificationTpl"/> 
        /// POCO.
        /// The output is the POCO "NotificationTpl".
        /// </returns>
        /// 
        /// <remarks>
        /// Requests to the REST API are checked against the permission handler. If a user
        /// does not have the "View" permission in the "Clerk - DeputyNotificationTpl" class, a
        /// HTTP 403 Forbidden error is returned. Also requests are
        /// rejected if the user is not valid or not logged in.
        /// The output is the POCO "NotificationTpl" 
        /// </remarks>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access jobs [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<SellenorList<Clerk.Poco.NotificationTpl>> GetAll()
        {
            // A null result is passed through unprotected; any other result is protected in place.
            SellenorList<Clerk.Poco.NotificationTpl> res = await _deputyNotificationTplService.GetAllAsync();
            res?.Protect(_dataProtector);
            return res;
        }

        /// <summary>
        /// Returns a deputy notification with a specified id.
        /// </summary>
        /// 
        /// <param name="id">An id-number that specifies a certain deputy notification. These
        /// id-numbers can be received from the <see cref="Clerk.Poco.NotificationTpl.Id"/>
        /// field of a certain deputy notification.</param>
        /// 
        /// <returns>
        /// A <see cref="Clerk.Poco.NotificationTpl"/> of a deputy that has the id specified
        /// by the id-parameter.
        /// The output is the POCO "NotificationTpl".
        /// </returns>
        /// 
        /// <remarks> 
        /// Requests to the REST API are checked against the permission handler. If a user
        /// does not have the "View" permission in the "Clerk - DeputyNotificationTpl" class, a
        /// HTTP 403 Forbidden error is returned. Also requests are
        /// rejected if the user is not valid or not logged in.
        /// The output is the POCO "NotificationTpl".
        /// </remarks>
        [CacheConfigLoad]
        [WCActionAuthorize("GetSingle", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access deputy notification templates [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound,
            "Requested deputy notification was not found")]
        public async Task<Clerk.Poco.NotificationTpl> GetSingle(long id)
        {
            // Returns null when the service does; any NotFound response for a missing template
            // must come from the service.
            Clerk.Poco.NotificationTpl res = await _deputyNotificationTplService.GetAsync(id);
            res?.Protect(_dataProtector);
            return res;
        }

        /// <summary>
        /// Creates a new Deputy Notification
        /// </summary>
        /// 
        /// <param name="tpl"> A POCO representing the notification to create. The POCO has to be
        /// in a JSON-format in the body of the POST request. The ID field is not read and can
        /// contain any value.
        /// The input is the POCO "NotificationTpl".
        /// </param> 
        ///
        /// <returns>
        /// The created deputy notification with its assigned id.
        /// The output is the POCO "NotificationTpl"
        /// </returns>
        /// 
        /// <remarks> 
        /// Requests to the REST API are checked against the permission handler. If a user
        /// does not have the "Create" permission in the "Clerk - Deputy notification" class, an
        /// HTTP 403 Forbidden error is returned.  Also requests are
        /// rejected if the user is not valid or not logged in.
        /// </remarks>
        [WCActionAuthorize("CreateSingle", PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to create deputy notification templates [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<Clerk.Poco.NotificationTpl> CreateSingle([FromBody] Clerk.Poco.NotificationTpl tpl)
        {
            // The body goes to the service unchecked, in keeping with the class remark that there
            // is no explicit input checking.
            Clerk.Poco.NotificationTpl res = await _deputyNotificationTplService.CreateAsync(tpl);
            // The result is protected before returning it, as in the read actions.
            res?.Protect(_dataProtector);
            return res;
        }

        /// <summary>
        /// Updates a existing deputy notification with the specified id.
        /// </summary>
        /// 
        /// <param name="id">The id of the notification to update.</param>
        /// <param name="tpl"> A POCO representing the deputy notification to update. 
        /// The POCO has to be in a JSON-format in the body of the PUT request. 
        /// The ID field is not read and can contain any value.
        /// The input is the POCO "NotificationTpl".
        /// </param>
        /// <returns>
        /// The updated deputy notification, the POCO "NotficationTpl" is output.
        /// </returns>
        [WCActionAuthorize("UpdateSingle", PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to update deputy notifications [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound,
            "Deputy notification to update was not found")]
        public async Task<Clerk.Poco.NotificationTpl> UpdateSingle(long id, [FromBody] Clerk.Poco.NotificationTpl tpl)
        {
            // The route id decides which template is updated; any Id inside tpl is passed along
            // but is not what selects the record.
            Clerk.Poco.NotificationTpl res = await _deputyNotificationTplService.UpdateAsync(id, tpl);
            // A null result stays null; otherwise it is protected.
            res?.Protect(_dataProtector);
            return res;
        }

        /// <summary>
        /// Deletes deputy notifications identified by their ids.
        /// </summary>
        /// 
        /// <param name="ids">The ids of the deputy notification to delete.</param>
        /// <returns>A <see cref="DeleteMultipleResult"/> that contains deleted and remaining ids.</returns>
        [WCActionAuthorize("DeleteMulti", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to delete deputy notification templates [" + PermissionClass + ":" + PermissionDelete + "]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
        {
            // No verb attribute is given, so Web API infers DELETE from the method name. The
            // response message comes from the service result as is.
            return (await _deputyNotificationTplService.DeleteAsync(ids)).CreateResponseMessage();
        }

        /// <summary>
        /// Deletes a deputy notification identified by its id.
        /// </summary>
        /// 
        /// <param name="id">The id of the deputy notification to delete.</param>
        [WCActionAuthorize("DeleteSingle", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to delete deputy notification templates [" + PermissionClass + ":" + PermissionDelete + "]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "deputy notification template still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound,
            "deputy notification template to delete was not found")]
        public async Task DeleteSingle(long id)
        {
            // The verb is taken from the name prefix. The PreconditionFailed response declared for
            // a template that is still referenced has to come from the service, because nothing
            // here checks for references.
            await _deputyNotificationTplService.DeleteAsync(id);
        }

        /// <summary>
        /// Returns an HTML preview of a deputy notification, either of a send one (if sent param does not
        /// equal null) or with a given recipient
        /// </summary>
        /// 
        /// <param name="id"> The id of a deputy notification template</param>
        /// <param name="poco"> Contains the recipient, either as 'Recipient' or as link to a sent
        /// deputy notification job as 'ProcessedOn' </param>
        /// 
        /// <returns>
        /// The html preview message.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("PreviewHtml", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}/html")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to preview deputy notification templates [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound,
            "Requested deputy notification was not found")]
        public async Task<HttpResponseMessage> PreviewHtml([FromUri] long id, [FromBody] MelvoRa.Msx.Frontend.Serializing.RequestNotificationPreview poco)
        {
            // The service builds the whole HttpResponseMessage, including its content type. The
            // result is not passed through Protect, unlike the POCO actions.
            return await _deputyNotificationTplService.PreviewHtmlAsync(id, poco);
        }

        /// <summary>
        /// Returns an HTML preview of a deputy notification, either of a send one (if sent param does not
        /// equal null) or with a given recipient
        /// </summary>
        /// 
        /// <param name="id"> The id of a deputy notification template</param>
        /// <param name="poco"> Contains the recipient, either as 'Recipient' or as link to a sent
        /// deputy notification job as 'ProcessedOn' </param>
        /// 
        /// <returns>
        /// The text/html preview message.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("PreviewText", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}/text")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to preview deputy notification templates [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound,
            "Requested deputy notification was not found")]
        public async Task<HttpResponseMessage> PreviewText([FromUri] long id, [FromBody] MelvoRa.Msx.Frontend.Serializing.RequestNotificationPreview poco)
        {
            // This is the same as PreviewHtml but returns the text rendering. It is also POST,
            // because the preview parameters travel in the request body.
            return await _deputyNotificationTplService.PreviewTextAsync(id, poco);
        }
    }
}
