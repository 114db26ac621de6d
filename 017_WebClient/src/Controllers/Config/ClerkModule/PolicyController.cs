/*
 * Exposes the clerk module's absence-policy configuration as Web API endpoints under
 * api/tellavel/clerk/policy/absence. Each read or write action checks a Perm_Clerk_Policy
 * permission through an attribute and hands the work to the injected IClerkPolicyService. It then
 * calls Protect with the injected data protector on any non-null item or list before returning it.
 * Applying the policy is separate: it builds an ApplyPolicyTask from the request's base URI, the
 * verbose and wait-time arguments, the task service and the current user, and returns whatever
 * response that task produces. The controller keeps no state beyond the four services set once in
 * the constructor.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using Clerk.Poco;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Attributes;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using Swashbuckle.Swagger.Annotations;
using System;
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
    /// Controller used to manipulate clerk policy configuration data.
    /// </summary>
    [RoutePrefix("api/tellavel/clerk/policy/absence")]
    [WCAuthorizeTenant]
    public class PolicyController : ApiController
    {
        #region Constants
        /// <summary>
        /// Every constant here is interpolated into Swagger response texts or passed as an
        /// attribute argument, and attribute arguments must be compile-time constants. They
        /// therefore have to stay const, because a static readonly field would not compile in those
        /// places.
        /// </summary>
        private const string SwaggerDisplayName = "Clerk - Policies";
        /// <summary>
        /// Each WCActionAuthorize pairs this class with one of the permission names below. For
        /// example, GetAll requires Perm_Clerk_Policy with View, while ApplyPolicy requires its own
        /// ApplyPolicy permission rather than Edit.
        /// </summary>
        private const string PermissionClass = "Perm_Clerk_Policy";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";
        private const string PermissionApplyPolicy = "ApplyPolicy";
        #endregion

        #region Fields
        /// <summary>
        /// Used only to construct the ApplyPolicyTask; no read or write action touches it.
        /// </summary>
        private readonly ITasksService _tasksService;
        /// <summary>
        /// Target of every read and write action except ApplyPolicy.
        /// </summary>
        private readonly IClerkPolicyService _clerkPolicyService;
        /// <summary>
        /// Read only in ApplyPolicy, to hand the logged-on user to the task.
        /// </summary>
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Passed to Protect on each returned policy item or list; the delete and apply actions
        /// return responses that do not go through it.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        #endregion

        #region Lifecycle
        /// <summary>
        /// CTor.
        /// </summary>
        public PolicyController(ITasksService tasksService, IClerkPolicyService clerkPolicyService, ICurrentUserService currentUserService, IDataProtector dataProtector)
        {
            _tasksService = tasksService;
            _clerkPolicyService = clerkPolicyService;
            this._currentUserService = currentUserService;
            _dataProtector = dataProtector;
        }
        #endregion

        #region API methods
        /// <summary>
        /// Gets all.
        /// </summary>
        [Route("")]
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access absence policy items [{PermissionClass}:{PermissionView}]")]
        public async Task<SellenorList<PolicyAbsence>> GetAll()
        {
            // The first argument of WCActionAuthorize is nameof the action, so renaming a method
            // changes the string the filter receives. The null-conditional call skips Protect when
            // the service yields null, and that null is returned as is.
            SellenorList<PolicyAbsence> allpolicies = await _clerkPolicyService.GetAllAsync();
            allpolicies?.Protect(_dataProtector);
            return allpolicies;
        }

        /// <summary>
        /// Gets a single policy item by id.
        /// </summary>
        [Route("{id:long}")]
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access absence policy items [{PermissionClass}:{PermissionView}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"Requested absence policy item was not found")]
        public async Task<PolicyAbsence> GetSingle(long id)
        {
            // The {id:long} route constraint means a path such as template/onetime never reaches
            // this action, because that segment is not a long. The same constraint separates PUT
            // order from PUT {id}. The 404 listed in Swagger is not raised in this body, which
            // only protects and returns.
            PolicyAbsence policyitem = await _clerkPolicyService.GetAsync(id);
            policyitem?.Protect(_dataProtector);
            return policyitem;
        }


        /// <summary>
        /// Gets policy item template for onetime use.
        /// </summary>
        [Route("template/onetime")]
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetTemplateOneTime), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access absence policy item templates [{PermissionClass}:{PermissionView}]")]
        public async Task<PolicyAbsence> GetTemplateOneTime()
        {
            // Same protect-then-return pattern as GetSingle, with no id involved; the onetime and
            // periodic templates come from separate service calls.
            PolicyAbsence policyitem = await _clerkPolicyService.GetTemplateOneTimeAsync();
            policyitem?.Protect(_dataProtector);
            return policyitem;
        }

        /// <summary>
        /// Gets policy item template for periodic use.
        /// </summary>
        [Route("template/periodic")]
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetTemplatePeriodic), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access absence policy item templates [{PermissionClass}:{PermissionView}]")]
        public async Task<PolicyAbsence> GetTemplatePeriodic()
        {
            PolicyAbsence template = await _clerkPolicyService.GetTemplatePeriodicAsync();
            template?.Protect(_dataProtector);
            return template;
        }

        /// <summary>
        /// Creates a single onetime policy item.
        /// </summary>
        [Route("onetime")]
        [HttpPost]
        [WCActionAuthorize(nameof(CreateOneTime), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to create onetime absence policy items [{PermissionClass}:{PermissionCreate}]")]
        public async Task<PolicyAbsence> CreateOneTime([FromBody] PolicyAbsence pol)
        {
            // Write actions carry WCActionModifiesConfig with DisableLockCheck set, while reads
            // carry CacheConfigLoad instead; keep that split when adding actions. The body is
            // passed to the service unchanged, and the created item it returns is protected before
            // being sent back.
            PolicyAbsence newpolicyitem = await _clerkPolicyService.CreateOneTimeAsync(pol);
            newpolicyitem?.Protect(_dataProtector);
            return newpolicyitem;
        }

        /// <summary>
        /// Creates a single periodic policy item.
        /// </summary>
        [Route("periodic")]
        [HttpPost]
        [WCActionAuthorize(nameof(CreatePeriodic), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to create periodic absence policy items [{PermissionClass}:{PermissionCreate}]")]
        public async Task<PolicyAbsence> CreatePeriodic([FromBody] PolicyAbsence pol)
        {
            // Differs from CreateOneTime only in the service method it calls; both require the
            // Create permission.
            PolicyAbsence newpolicyitem = await _clerkPolicyService.CreatePeriodicAsync(pol);
            newpolicyitem?.Protect(_dataProtector);
            return newpolicyitem;
        }

        /// <summary>
        /// Updates a single policy item.
        /// </summary>
        [Route("{id:long}")]
        [HttpPut]
        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to update absence policy items [{PermissionClass}:{PermissionEdit}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"Absence policy item to update was not found")]
        public async Task<PolicyAbsence> UpdateSingle(long id, [FromBody] PolicyAbsence abs)
        {
            // Both the route id and the body are forwarded. This action does not compare the id
            // with any id inside the body and leaves that to the service.
            PolicyAbsence policyitem = await _clerkPolicyService.UpdateAsync(id, abs);
            policyitem?.Protect(_dataProtector);
            return policyitem;
        }

        /// <summary>
        /// Updates order values of multiple policy items.
        /// </summary>
        [Route("order")]
        [HttpPut]
        [WCActionAuthorize(nameof(ChangeOrder), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to update absence policy items [{PermissionClass}:{PermissionEdit}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"Absence policy item to update was not found")]
        public async Task<SellenorList<PolicyAbsence4Order>> ChangeOrder([FromBody] List<PolicyAbsence4Order> policyitems)
        {
            // Takes a reduced PolicyAbsence4Order list rather than full policies and protects the
            // list the service returns. For example, PUT order resolves here and not to
            // UpdateSingle, because order fails the long constraint.
            SellenorList<PolicyAbsence4Order> res = await _clerkPolicyService.ChangeOrderAsync(policyitems);
            res?.Protect(_dataProtector);
            return res;
        }

        /// <summary>
        /// Deletes multiple policy items by ids.
        /// </summary>
        [Route("")]
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete absence policy items [{PermissionClass}:{PermissionDelete}]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
        {
            // No HTTP verb attribute is present, so Web API maps this action to DELETE from the
            // Delete prefix of the method name; the same holds for DeleteSingle. The ids come from
            // the request body, and the HTTP response is built from the service's
            // DeleteMultipleResult.
            DeleteMultipleResult result = await _clerkPolicyService.DeleteAsync(ids);
            return result.CreateResponseMessage();
        }

        /// <summary>
        /// Deletes a single policy item.
        /// </summary>
        [Route("{id:long}")]
        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete absence policy items [{PermissionClass}:{PermissionDelete}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"Absence policy item to delete was not found")]
        public async Task DeleteSingle(long id)
        {
            // Returns no content from this body, and the documented 404 is not produced here.
            await _clerkPolicyService.DeleteAsync(id);
        }

        /// <summary>
        /// Applies the current policy.
        /// </summary>
        /// <param name="verbose">If true the result will contain information about all policy rules.</param>
        /// <param name="waittime_s">Time in seconds to wait when operation is done in background.</param>
        [Route("apply")]
        [HttpPost]
        [WCActionAuthorize(nameof(ApplyPolicy), PermissionClass, Permission = PermissionApplyPolicy)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.OK, $"Policy has successfully been applied.")]
        [SwaggerResponse(HttpStatusCode.Conflict, $"Applying the policy is in progress already.")]
        [SwaggerResponse(HttpStatusCode.SeeOther, $"Policy is applied in the backgroud [See Location header to get current status]")]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to apply policy [{PermissionClass}:{PermissionApplyPolicy}]")]
        public HttpResponseMessage ApplyPolicy(bool verbose = false, int waittime_s = -1)
        {
            // Runs synchronously. The current user, the request's base URI, verbose, waittime_s
            // and the task service are handed to a new ApplyPolicyTask, and its RunAsync result is
            // returned as the HTTP response without awaiting. The OK, Conflict and SeeOther
            // outcomes listed above are not decided in this body.
            User loggedOnUser = _currentUserService.GetCurrentUser();
            var taskRunner = new ApplyPolicyTask(Request.GetBaseUri(), verbose, waittime_s, _tasksService, loggedOnUser);
            return taskRunner.RunAsync();
        }
        #endregion
    }
}
