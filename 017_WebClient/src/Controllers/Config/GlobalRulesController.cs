using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Conditions;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GlobalRules;
using Swashbuckle.Swagger.Annotations;
using TC.Poco;
using OBDALIA.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config
{
    /// <summary>
    /// Global job rule REST API controller
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/globalrules")]
    public class GlobalRulesController : ApiController
    {
        #region Fields

        /// <summary>
        /// Swagger display name
        /// </summary>
        private const string SwaggerDisplayName = "Global Rules";

        /// <summary>
        /// Permission class
        /// </summary>
        private const string PermissionClass = "Perm_GlobalRule";

        /// <summary>
        /// View permission
        /// </summary>
        private const string PermissionView = "View";

        /// <summary>
        /// Create permission
        /// </summary>
        private const string PermissionCreate = "Create";

        /// <summary>
        /// Edit permission
        /// </summary>
        private const string PermissionEdit = "Edit";

        /// <summary>
        /// Delete permission
        /// </summary>
        private const string PermissionDelete = "Delete";

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates a new <see cref="GlobalRulesController" />
        /// </summary>
        /// <param name="globalRulesService">Service to use for global rule operations</param>
        /// <param name="conditionsService">Service to use for condition operations</param>
        /// <param name="dataProtector">Data protector use to protect some values inside data entities before returning to client</param>
        public GlobalRulesController(IGlobalRulesService globalRulesService, IConditionsService conditionsService, IDataProtector dataProtector)
        {
            // The services are required for every action, so a missing registration fails when the
            // controller is built rather than on the first request.
            _globalRulesService = globalRulesService ?? throw new System.ArgumentNullException(nameof(globalRulesService));
            // This service is used only by the template lookup, but it is still checked up front
            // like the rule service.
            _conditionsService = conditionsService ?? throw new System.ArgumentNullException(nameof(conditionsService));
            // The protector is stored as given and used on every result sent back to the client.
            _dataProtector = dataProtector;
        }

        #endregion Constructors

        #region Methods

        #region Conditions Controller Methods

        /// <summary>
        /// Gets the template of a given condition schema
        /// </summary>
        /// <param name="schemaname">Schema name to get the template for</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>The template of the condition schema</returns>
        [CacheConfigLoad]
        [Route("condition/template/{schemaname}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async Task<ConditionBase> GetJobConditionTemplate([FromUri] string schemaname, CancellationToken cancellationToken = default)
        {
            // Empty or whitespace names are rejected before the service is called, so the lookup
            // only ever sees a usable name.
            if (string.IsNullOrWhiteSpace(schemaname))
            {
                // This is reported to the client as a bad request instead of a lookup failure.
                throw new ExceptionBadRequest("schemaname can not be null or whitespace!");
            }

            // Only templates of the global-rule condition schema are searched, so a schema name
            // that exists only for other rule kinds is treated as not found here rather than
            // returning a template that could not be stored on a global rule.
            ConditionBase result = await _conditionsService.GetTemplateAsync(schemaname, new SellenorRFLSchema[] { TC.CndGlobalRule.ClassSchema }, cancellationToken);
            // A template that cannot be resolved is turned into a not-found error rather than an
            // empty response body.
            if (result == null)
            {
                // The requested name is echoed back so the caller can see which schema was
                // missing.
                throw new ExceptionNotFound($"Condition schema '{schemaname}' was not found");
            }

            // Protection runs on the template just before it leaves the controller, so values
            // marked sensitive never reach the client in their stored form. It has to run after
            // the not-found check and before the return.
            result?.Protect(_dataProtector);
            // Returns the protected template.
            return result;
        }

        #endregion Conditions Controller Methods

        #region Global Rules Controller Methods

        /// <summary>
        /// Deletes multiple global job rules
        /// </summary>
        /// <param name="ids">IDs of global job rules to delete</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        [WCActionAuthorize("DeleteMulti", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete global rules [Perm_GlobalRule:Delete]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            // The outcome for the whole batch is turned into a single response message. Individual
            // ids are not checked here, so the service decides how an empty list, a duplicate id
            // or a missing rule is reported.
            return (await _globalRulesService.DeleteAsync(ids, cancellationToken)).CreateResponseMessage();
        }

        /// <summary>
        /// Deletes a single global job rule
        /// </summary>
        /// <param name="id">ID of the global job rule to delete</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        [WCActionAuthorize("DeleteSingle", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete global rules [Perm_GlobalRule:Delete]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Global rule still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Global rule to delete was not found")]
        public async Task DeleteSingle(long id, CancellationToken cancellationToken = default)
        {
            // Nothing is returned on success. The documented not-found and still-referenced
            // responses come from exceptions raised by the service, not from checks in this
            // method.
            await _globalRulesService.DeleteAsync(id, cancellationToken);
        }

        /// <summary>
        /// Gets all global job rules
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>List with all global job rules</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
        [Route]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access global rules [Perm_GlobalRule:View]")]
        public async Task<SellenorList<GlobalRule>> GetAll(CancellationToken cancellationToken = default)
        {
            // The permission check is done by the attribute before this call, so the service is
            // reached only by users allowed to view rules.
            SellenorList<GlobalRule> result = await _globalRulesService.GetAllAsync(cancellationToken);
            // Protect is applied to the whole list before it is returned. A null result from the
            // service skips protection and is passed through unchanged.
            result?.Protect(_dataProtector);
            // Returns the protected list.
            return result;
        }

        /// <summary>
        /// Gets the specified global job rule
        /// </summary>
        /// <param name="id">The ID of the global job rule to get</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>The specified global job rule</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetSingle", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access global rules [Perm_GlobalRule:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested global rule was not found")]
        public async Task<GlobalRule> GetSingle(long id, CancellationToken cancellationToken = default)
        {
            // The route constraint guarantees a long id, so anything that is not a number never
            // reaches this method.
            GlobalRule result = await _globalRulesService.GetAsync(id, cancellationToken);
            // Protection happens after loading so the client never sees the stored sensitive
            // values. A missing rule arrives here as null and is returned as is, unless the
            // service has already thrown.
            result?.Protect(_dataProtector);
            // Returns the protected rule, or null.
            return result;
        }

        /// <summary>
        /// Creates a new single global job rule
        /// </summary>
        /// <param name="poco">Global job rule to create</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>The created global job rule</returns>
        [WCActionAuthorize("CreateSingle", PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create global rules [Perm_GlobalRule:Create]")]
        public async Task<GlobalRule> CreateSingle([FromBody] GlobalRule poco, CancellationToken cancellationToken = default)
        {
            // The create permission is enforced by the attribute, and the attribute marking the
            // action as modifying config runs around this call.
            GlobalRule result = await _globalRulesService.CreateAsync(poco, cancellationToken);
            // The created rule is echoed back, so it must be protected just like data that is
            // read. Otherwise values sent in the request would be returned in the stored form the
            // service produced.
            result?.Protect(_dataProtector);
            // Returns the protected created rule.
            return result;
        }

        /// <summary>
        /// Updates a global job rule
        /// </summary>
        /// <param name="id">ID of the global job rule to update</param>
        /// <param name="poco">Updated global job rule</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>The updated global job rule</returns>
        [WCActionAuthorize("UpdateSingle", PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update global rules [Perm_GlobalRule:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Global rule to update was not found")]
        public async Task<GlobalRule> UpdateSingle(long id, [FromBody] GlobalRule poco, CancellationToken cancellationToken = default)
        {
            // The id from the route and the body are both passed on, so the service decides which
            // one wins if they disagree.
            GlobalRule result = await _globalRulesService.UpdateAsync(id, poco, cancellationToken);
            // The updated rule goes through the same protection as the other read paths before it
            // is returned.
            result?.Protect(_dataProtector);
            // Returns the protected updated rule.
            return result;
        }

        #endregion Global Rules Controller Methods

        #endregion Methods

        #region Props

        /// <summary>
        /// Service to use for global rule actions
        /// </summary>
        private readonly IGlobalRulesService _globalRulesService;

        /// <summary>
        /// Service to use for condition actions
        /// </summary>
        private readonly IConditionsService _conditionsService;

        /// <summary>
        /// Data protector use to protect some values inside data entities before returning to client
        /// </summary>
        private readonly IDataProtector _dataProtector;

        #endregion Props
    }
}
