/*
 * Provides an HTTP API for master configurations. It covers listing, reading, creating, updating
 * and deleting them, managing their roles and security contexts, and editing or applying them.
 * Each action is gated by a WCActionAuthorize attribute on the Perm_TNT_MasterConfig class and
 * then hands the work to the injected master-config service. The controller keeps no state of its
 * own beyond the service and the data protector. Actions that return MasterConfig objects pass
 * them through Protect with the data protector before returning them. The edit and apply actions
 * also carry a multi-tenant-only authorization attribute.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using TNT.Poco;
using WebClient.Filters.Auth;
using WebClient.Filters;
using Swashbuckle.Swagger.Annotations;
using ObjAccess.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Administration;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace WebClient.Controllers.Tenant
{
    /// <summary>
    /// This class-level master-only filter applies to every action here, on top of each action's
    /// own permission check.
    /// </summary>
    [WCAuthorizeMasterOnly]
    [RoutePrefix("api/tellavel/tenant/masterconfig")]
    public class MasterConfigController : ApiController
    {
        #region PermissionStrings
        private const string SwaggerDisplayName = "Multi tenant - Master Config";
        /// <summary>
        /// Every WCActionAuthorize attribute in this controller checks against this permission
        /// class, so changing it changes what rights every caller needs.
        /// </summary>
        private const string PermissionClass = "Perm_TNT_MasterConfig";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";
        /// <summary>
        /// Impersonate gates the edit listing and the edit action, while Apply gates both apply
        /// actions.
        /// </summary>
        private const string PermissionImpersonate = "Impersonate";
        private const string PermissionApply = "Apply";
        #endregion

        private readonly IMasterConfigsService _masterConfigsService;
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// Stores the injected service and data protector that the actions delegate to.
        /// </summary>
        public MasterConfigController(IMasterConfigsService masterConfigsService, IDataProtector dataProtector, ITenantDependencyManager dependencyManagerTnt)
        {
            _masterConfigsService = masterConfigsService;
            _dataProtector = dataProtector;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access master configs [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<MasterConfig> GetAll()
        {
            var list = _masterConfigsService.GetAll();
            // The result of Protect is not used, so it must act on the list itself; the same
            // instance is then returned.
            list.Protect(_dataProtector);
            return list;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access master configs [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested master config was not found")]
        public MasterConfig GetSingle(long id)
        {
            var config = _masterConfigsService.GetSingle(id);
            // The null-conditional call lets a null result from the service pass through unchanged
            // instead of throwing a NullReferenceException.
            config?.Protect(_dataProtector);
            return config;
        }

        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create master configs [" + PermissionClass + ":" + PermissionCreate + "]")]
        public MasterConfig CreateSingle([FromBody] MasterConfig tnt)
        {
            // The object returned by the service is what gets protected and sent back, not the
            // posted body.
            var config = _masterConfigsService.CreateSingle(tnt);
            config?.Protect(_dataProtector);
            return config;
        }

        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update master configs [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master config to update was not found")]
        public MasterConfig UpdateSingle(long id, [FromBody] MasterConfig tnt)
        {
            // The route id and the body are passed separately, so whether an id inside the body
            // matters is up to the service.
            var config = _masterConfigsService.UpdateSingle(id, tnt);
            config?.Protect(_dataProtector);
            return config;
        }

        /// <summary>
        /// There is no verb attribute here, so Web API selects the verb from the Delete prefix of
        /// the method name.
        /// </summary>
        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete master configs [" + PermissionClass + ":" + PermissionDelete + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master config to delete was not found")]
        public void DeleteSingle(long id, bool remove_data = false)
            => _masterConfigsService.DeleteSingle(id, false);

        /// <summary>
        /// Deletes several configs in one call, and CreateResponseMessage turns the service's
        /// result into the HTTP response. Like DeleteSingle, it relies on the Delete name prefix
        /// for its verb.
        /// </summary>
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete master configs [" + PermissionClass + ":" + PermissionDelete + "]")]
        public HttpResponseMessage DeleteMulti([FromBody] IEnumerable<long> ids, bool remove_data = false) =>
            _masterConfigsService.DeleteMulti(ids, false).CreateResponseMessage();

        /// <summary>
        /// Bound to POST so that the RequestDirRoles request can arrive in the body, but it still
        /// needs only View permission.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetRoles), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}/roles")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see roles of master configurations [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master configuration to get roles for was not found")]
        public List<Role.ReferenceObject> GetRoles(long id, [FromBody] RequestDirRoles request) =>
            _masterConfigsService.GetRoles(id, request);

        /// <summary>
        /// Returns a role list of the same shape as GetRoles, as produced by the service for this
        /// config.
        /// </summary>
        [WCActionAuthorize(nameof(AddDirectoryItemsToRole), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}/addtorole")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add users/groups to master configurations roles [Perm_TNT_Tenant:" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master configuration to add users/groups to roles for was not found")]
        public List<Role.ReferenceObject> AddDirectoryItemsToRole(long id, [FromBody] TenantRequestAddToRole request) =>
            _masterConfigsService.AddDirectoryItemsToRole(id, request);

        /// <summary>
        /// This and the next action both target one config by its route id, while
        /// UpdateAllSecurityContext takes no id at all.
        /// </summary>
        [WCActionAuthorize(nameof(ResetSingleSecurityContext), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}/resetsecuritycontext")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to reset security context of master configuration [Perm_TNT_Server:" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master configuration to reset security context for was not found")]
        public void ResetSingleSecurityContext(long id) => _masterConfigsService.ResetSingleSecurityContext(id);

        [WCActionAuthorize(nameof(UpdateSingleSecurityContext), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}/updatesecuritycontext")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update security context of master configuration [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master configuration to update security context for was not found")]
        public void UpdateSingleSecurityContext(long id) => _masterConfigsService.UpdateSingleSecurityContext(id);

        /// <summary>
        /// The route has no id segment, so it cannot collide with the {id:long} routes above.
        /// </summary>
        [WCActionAuthorize(nameof(UpdateAllSecurityContext), PermissionClass, Permission = PermissionEdit)]
        [Route("updatesecuritycontext")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update security context of master configuratino [" + PermissionClass + ":" + PermissionEdit + "]")]
        public void UpdateAllSecurityContext() => _masterConfigsService.UpdateAllSecurityContext();

        /// <summary>
        /// The literal "allowed" segment cannot satisfy the {id:long} constraint, so this GET does
        /// not clash with GetSingle.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorizeMultiTenantOnly]
        [WCActionAuthorize(nameof(GetMasterConfigsToEdit), PermissionClass, Permission = PermissionImpersonate)]
        [Route("allowed")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to edit master configs [" + PermissionClass + ":" + PermissionImpersonate + "]")]
        public IEnumerable<ConfigurationName> GetMasterConfigsToEdit() => _masterConfigsService.GetMasterConfigsToEdit();

        /// <summary>
        /// Unlike the other actions, config_id is a string and its route segment has no type
        /// constraint. The service returns a ConfigurationProcessingToken for it.
        /// </summary>
        [WCActionAuthorizeMultiTenantOnly]
        [WCActionAuthorize(nameof(EditConfig), PermissionClass, Permission = PermissionImpersonate)]
        [Route("edit/{config_id}")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to edit master config [" + PermissionClass + ":" + PermissionImpersonate + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master config was not found")]
        public ConfigurationProcessingToken EditConfig(string config_id) => _masterConfigsService.EditConfig(config_id);

        /// <summary>
        /// The route template has no {id}, so id is bound from the query string. A missing body or
        /// missing TenantIds becomes an empty list, so the service never receives null. For
        /// example, POST apply?id=5 with no body calls the service with an empty list and id 5,
        /// along with the base URI from Request.GetBaseUri().
        /// </summary>
        [WCActionAuthorizeMultiTenantOnly]
        [WCActionAuthorize(nameof(ApplyConfig), PermissionClass, Permission = PermissionApply)]
        [Route("apply")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to apply master config [" + PermissionClass + ":" + PermissionApply + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master config was not found")]
        public HttpResponseMessage ApplyConfig(long id, [FromBody] RequestTntApplyMc req, bool verbose = false, int waittime_s = -1) =>
            _masterConfigsService.ApplyConfig(req?.TenantIds ?? new List<long>(), id, Request.GetBaseUri(), verbose, waittime_s);

        [WCActionAuthorizeMultiTenantOnly]
        [WCActionAuthorize(nameof(ApplyMultiConfig), PermissionClass, Permission = PermissionApply)]
        [Route("applymulti")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to apply master config [" + PermissionClass + ":" + PermissionApply + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Any given master config was not found")]
        public HttpResponseMessage ApplyMultiConfig([FromBody] RequestTntApplyMcMulti req, bool verbose = false, int waittime_s = -1)
        {
            // The null-conditional makes one test cover both a missing body and a missing list.
            // The Count check then rejects an empty list, so {"MasterConfigIds": []} fails here
            // before the service is called.
            if (req?.MasterConfigIds is null || req.MasterConfigIds.Count == 0)
            {
                throw new ExceptionBadRequest("Must provide at least one master config ID");
            }

            // Unlike ApplyConfig, no tenant list is forwarded, only the config ids, the base URI
            // and the two query options.
            return _masterConfigsService.ApplyMultiConfig(req.MasterConfigIds, Request.GetBaseUri(), verbose, waittime_s);
        }
    }
}
