using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.PasswordManagers;
using TC.Poco;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config
{
    /// <summary>
    ///     Central Controller for all actions related to the management of password managers.
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/passwordmanager")]
    public class PwdMgmtController : ApiController
    {
        #region Constants

        /// <summary>
        /// Used as the Swagger tag, so all endpoints of this controller appear together under this
        /// name.
        /// </summary>
        private const string SwaggerDisplayName  = "Password Manager";
        private const string StatusDomain        = "PwdMgmt";
        /// <summary>
        /// Permission class checked by every action. Combined with one of the values below, it
        /// forms the pair shown in the Forbidden responses. For example, a GET on the list needs
        /// Perm_PwdMgmt with View.
        /// </summary>
        private const string PermissionClass     = "Perm_PwdMgmt";
        private const string PermissionView      = "View";
        private const string PermissionCreate    = "Create";
        private const string PermissionEdit      = "Edit";
        private const string PermissionDelete    = "Delete";

        #endregion

        #region Members

        private readonly IPasswordManagerService _passwordManagerService;
        private readonly IDataProtector _dataProtector;

        #endregion

        #region Constructors

        public PwdMgmtController(IPasswordManagerService passwordManagerService, IDataProtector dataProtector)
        {
            // Only the service is required here. The protector is stored as given and is used only
            // through the Protect calls on returned items and the Unprotect calls on received items.
            _passwordManagerService = passwordManagerService ?? throw new ArgumentNullException(nameof(passwordManagerService));
            _dataProtector = dataProtector;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Get a list of all password managers.
        /// </summary>
        /// <returns>
        ///     <see cref="SellenorList{OBDALIA.Poco.PwdMgmt}"/> that represent the all password managers known in this
        ///     installation.
        /// </returns>
        [CacheConfigLoad]


        [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]

        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access password managers [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<SellenorList<OBDALIA.Poco.PwdMgmt>> GetAll()
        {
            var result = await _passwordManagerService.GetAllAsync();
            // Protect runs on the loaded list just before it is returned, so every item leaves
            // this endpoint with its sensitive values protected. A null result from the service
            // skips the call and is passed through unchanged.
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        ///     Get the <see cref="OBDALIA.Poco.PwdMgmt"/> which have been identified by the specified identifier.
        /// </summary>
        /// <param name="id">
        ///     Unique identifier of the <see cref="OBDALIA.Poco.PwdMgmt"/> which shall be returned.
        /// </param>
        /// <returns>
        ///     <see cref="OBDALIA.Poco.PwdMgmt"/> which has been identified by the specified identifier.
        /// </returns>
        [CacheConfigLoad]


        [WCActionAuthorize("GetSingle", PermissionClass, Permission = PermissionView)]
        [Route("{id}")]
        [HttpGet]

        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access password managers [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested password manager was not found")]
        public async Task<OBDALIA.Poco.PwdMgmt> GetSingle(long id)
        {
            // Protect must run before the item is returned, so that sensitive values never reach
            // the client in readable form.
            var result = await _passwordManagerService.GetAsync(id);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        ///     Get a new <see cref="OBDALIA.Poco.PwdMgmt"/> template.
        /// </summary>
        /// <returns>
        ///     Template for a new <see cref="OBDALIA.Poco.PwdMgmt"/>.
        /// </returns>
        [CacheConfigLoad]


        [WCActionAuthorize("GetTemplate", PermissionClass, Permission = PermissionView)]
        [Route("template")]
        [HttpGet]

        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access password managers [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<OBDALIA.Poco.PwdMgmt> GetTemplate()
        {
            // The literal "template" segment is resolved ahead of the "{id}" route, which also
            // accepts GET on a single segment. Route ordering in attribute routing depends on that
            // literal precedence, so renaming this route can make it collide with GetSingle.
            var result = await _passwordManagerService.GetTemplateAsync();
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        ///     Create a new <see cref="OBDALIA.Poco.PwdMgmt"/> object.
        /// </summary>
        /// <param name="pm">
        ///     Definition of the <see cref="OBDALIA.Poco.PwdMgmt"/> object which shall be created.
        /// </param>
        /// <returns>
        ///     Instance of the created <see cref="OBDALIA.Poco.PwdMgmt"/> object.
        /// </returns>


        [WCActionAuthorize("CreateSingle", PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig()]
        [Route("")]
        [HttpPost]

        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access password managers [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<OBDALIA.Poco.PwdMgmt> CreateSingle([FromBody] OBDALIA.Poco.PwdMgmt pm)
        {
            // The body is unprotected before it is handed to the service. Only the object the service returns
            // is protected, and that happens after the create has completed.
            pm?.Unprotect(_dataProtector);
            var result = await _passwordManagerService.CreateAsync(pm);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        ///     Update a <see cref="OBDALIA.Poco.PwdMgmt"/> identified by the specified identifier.
        /// </summary>
        /// <param name="id">
        ///     Unique identifier of the <see cref="OBDALIA.Poco.PwdMgmt"/> to update.
        /// </param>
        /// <param name="pm">
        ///     Definition of the <see cref="OBDALIA.Poco.PwdMgmt"/> which shall be updated.
        /// </param>
        /// <returns>
        ///     Instance of the updated <see cref="OBDALIA.Poco.PwdMgmt"/>.
        /// </returns>


        [WCActionAuthorize("UpdateSingle", PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig()]
        [Route("{id}")]
        [HttpPut]

        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access password managers [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Password manager to update was not found")]
        public async Task<OBDALIA.Poco.PwdMgmt> UpdateSingle(long id, [FromBody] OBDALIA.Poco.PwdMgmt pm)
        {
            // The identifier comes from the route and the values from the body. The body is unprotected
            // before both go to the service, and only the returned object is protected before it is sent back.
            pm?.Unprotect(_dataProtector);
            var result = await _passwordManagerService.UpdateAsync(id, pm);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        ///     Delete the specified list of <see cref="OBDALIA.Poco.PwdMgmt"/>.
        /// </summary>
        /// <param name="ids">
        ///     Unique identifiers of the <see cref="OBDALIA.Poco.PwdMgmt"/> which shall be deleted.
        /// </param>
        /// <returns>
        ///     Object that represents the result of the request.
        /// </returns>


        [WCActionAuthorize("DeleteMulti", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig()]
        [Route("")]
        [HttpDelete]

        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete password managers [" + PermissionClass + ":" + PermissionDelete + "]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
        {
            // The whole set of identifiers goes to the service in one call. The service result,
            // not this method, decides the status code and body of the response.
            var dmResult = await _passwordManagerService.DeleteAsync(ids);

            return dmResult.CreateResponseMessage();
        }

        /// <summary>
        ///     Delete the <see cref="OBDALIA.Poco.PwdMgmt"/> which has been identified by the specified identifier.
        /// </summary>
        /// <param name="id">
        ///     Unique identifier of the <see cref="OBDALIA.Poco.PwdMgmt"/> object which shall be deleted.
        /// </param>


        [WCActionAuthorize("DeleteSingle", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig()]
        [Route("{id}")]

        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access password managers [" + PermissionClass + ":" + PermissionDelete + "]")]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Password manager still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Password manager to delete was not found")]
        public async Task DeleteSingle(long id)
        {
            // This action has no explicit verb attribute. Web API maps it to HTTP DELETE because
            // the method name starts with "Delete". Renaming the method would change which verb
            // reaches it. The outcomes named in the Swagger attributes come from the service call,
            // because this method adds no checks of its own.
            await _passwordManagerService.DeleteAsync(id);
        }

        /// <summary>
        /// Reference lookup used to offer database connections when a password manager is edited.
        /// It needs View permission on password managers rather than a permission of its own, and
        /// the items are returned without a Protect call.
        /// </summary>
        [CacheConfigLoad]


        [WCActionAuthorize("GetDBConnections", PermissionClass, Permission = PermissionView)]
        [Route("refs/databases")]
        [HttpGet]

        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<IEnumerable<TC.Poco.DBConnection.ReferenceObject>> GetDBConnections()
        {
            return await _passwordManagerService.GetDbConnectionsAsync();
        }

        /// <summary>
        /// Reference lookup for notification templates. It uses the same View permission as the
        /// other read endpoints, and the items are returned without a Protect call.
        /// </summary>
        [CacheConfigLoad]


        [WCActionAuthorize("GetNotificationTemplates", PermissionClass, Permission = PermissionView)]
        [Route("refs/notifications")]
        [HttpGet]

        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access notification templates [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<IEnumerable<TC.Poco.NotificationTPL.ReferenceObject>> GetNotificationTemplates()
        {
            return await _passwordManagerService.GetNotificationTemplatesAsync();
        }

        #endregion
    }
}
