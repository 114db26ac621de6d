using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Microsoft.Extensions.Options;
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
    /// Controller for deputies
    /// </summary>
    /// 
    /// <remarks>
    /// This controller defines the routes that can be called from the WebClient
    /// to deal with deputies. The API enables fetching a list of all delegations,
    /// as well as getting individual delegations via ID, add/modify delegations via POST/PUT and finally delete
    /// delegations via DELETE.
    /// The general format for routes is "api/tellavel/clerk/delegation". The generic
    /// routes do not take any parameters, but also return HTTP errors in case
    /// something doesn't work:
    /// 
    /// - HTTP 403 Forbidden if accessing the API without a login
    /// - HTTP 405 Method not allowed if the HTTP method is not supported
    ///
    /// The routes that deal with a specific deputy use the additional route
    /// parameter "id" to reference a specific delegation.
    ///
    /// Permissions:
    ///
    /// In addition to the above listed reasons for a HTTP error response
    /// some methods are blocked by permissions. Here is a list:
    /// 
    /// - GetAll - Perm_Clerk_Delegation:View
    /// - GetSingle - Perm_Clerk_Delegation:View
    /// - CreateSingle - Perm_Clerk_Delegation:Create
    /// - UpdateSingle - Perm_Clerk_Delegation:Edit
    /// - DeleteSingle - Perm_Clerk_Delegation:Delete
    /// 
    /// Standard output:
    /// 
    /// The access methods will return plain old CLR objects (POCOs) if
    /// a permission is granted, otherwise the described HTTP errors can occur. 
    /// </remarks>
    /// 
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/clerk/delegation")]
    [System.Obsolete("Use api/tellavel/delegation/clerk instead")]
    public class DelegationController : ApiController
    {
        /// <summary>
        /// The display name for this controller in swagger documentation
        /// </summary>
        private const string SwaggerDisplayName = "Clerk - Delegation";

        /// <summary>
        /// The name of the permission class used by these operations.
        /// </summary>
        private const string PermissionClass = "Perm_Clerk_Delegation";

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
        /// The permission that gives the right to view other users' delegations.
        /// </summary>
        private const string PermissionSeeForOthers = "SeeForOthers";

        /// <summary>
        /// Every read and write of delegations goes through this service; the controller itself
        /// holds no delegation state.
        /// </summary>
        private readonly IClerkDelegationsService _clerkDelegationsService;

        /// <summary>
        /// Applied to every delegation returned to the client, so no response leaves this
        /// controller without passing through Protect.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// Captured once from CurrentValue in the constructor, so configuration changes picked up
        /// by the options monitor later are not seen by this controller instance.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;

        /// <summary>
        /// Held by the controller, but none of the actions shown here write change log entries
        /// through it.
        /// </summary>
        private readonly IChangeLogService _changeLogService;
        /// <summary>
        /// Passed in together with the change log service; no action in this class calls it.
        /// </summary>
        private readonly PocoEntity.ChangeLogConversionFunctions _changeLogConversionFunctions;

        /// <summary>
        /// The parameter order matters to DelegationExController, which forwards its arguments
        /// positionally to this constructor.
        /// </summary>
        public DelegationController(PocoEntity.ChangeLogConversionFunctions changeLogConversionFunctions, IChangeLogService changeLogService, IOptionsMonitor<WebClientConfiguration> webClientConfiguration, IClerkDelegationsService clerkDelegationsService, IDataProtector dataProtector)
        {
            _clerkDelegationsService = clerkDelegationsService;
            _dataProtector = dataProtector;
            // Reading CurrentValue here fixes the configuration at construction time rather than
            // at each request.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _changeLogService = changeLogService;
            _changeLogConversionFunctions = changeLogConversionFunctions;
        }

        /// <summary>
        /// Returns a list of all available delegations in the system.
        /// </summary>
        /// 
        /// <returns>
        /// If the user has the necessary permission set, this method
        /// will return a <see cref="SellenorList{T}"/> of <see cref="Clerk.Poco.Delegation"/> 
        /// POCO.
        /// </returns>
        /// 
        /// <remarks>
        /// Requests to the REST API are checked against the permission handler. If a user
        /// does not have the "View" permission in the "Clerk - Delegation" class, a
        /// HTTP 403 Forbidden error is returned. Also requests are
        /// rejected if the user is not valid or not logged in.
        /// The output is the POCO "delegation" in JSON format.
        /// </remarks>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access delegations [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<SellenorList<Clerk.Poco.Delegation>> GetAll()
        {
            // The service may return null; the null-conditional call below keeps that from
            // throwing and the null is returned to the client unchanged.
            SellenorList<Clerk.Poco.Delegation> dels = await _clerkDelegationsService.GetAllAsync();
            // Protect runs on the list after it is fetched and before it is serialized, so the
            // response carries the protected form of the data.
            dels?.Protect(_dataProtector);
            return dels;
        }

        /// <summary>
        /// Returns a list of all delegations with current user as delegating user ("to_others").
        /// </summary>
        /// 
        /// <returns>
        /// A list of <see cref="Clerk.Poco.Delegation"/>.
        /// </returns>
        [CacheConfigLoad]
        [Route("to_others/my")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access delegations [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<SellenorList<Clerk.Poco.Delegation>> GetMineToOthers()
        {
            // Unlike GetAll, this route has no WCActionAuthorize attribute, so only the
            // class-level WCAuthorizeConfig check applies, although the Swagger text names the
            // View permission.
            SellenorList<Clerk.Poco.Delegation> dels = await _clerkDelegationsService.GetMineToOthersAsync();
            // A null list skips protection and is returned as is.
            dels?.Protect(_dataProtector);
            return dels;
        }

        /// <summary>
        /// Returns a list of all delegations with current user as user to delegate to ("from_others").
        /// </summary>
        /// 
        /// <returns>
        /// A list of <see cref="Clerk.Poco.Delegation"/>.
        /// </returns>
        [CacheConfigLoad]
        [Route("from_others/my")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access delegations [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<SellenorList<Clerk.Poco.Delegation>> GetOthersToMe()
        {
            // Like GetMineToOthers, this route has only the class-level authorization, and the
            // service decides which delegations count as the caller's.
            SellenorList<Clerk.Poco.Delegation> dels = await _clerkDelegationsService.GetOthersToMeAsync();
            // Protection is skipped only when the service returns null.
            dels?.Protect(_dataProtector);
            return dels;
        }

        /// <summary>
        /// Returns a Sellenor List of all delegations from the passed user.
        /// </summary>
        /// <param name="unique_id">The unique id.</param>
        /// <returns>
        /// A List of Delegations from a user to others.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetUserToOthers", PermissionClass, Permission = PermissionSeeForOthers)]
        [Route("to_others/user/{unique_id}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access other user's delegations [" + PermissionClass + ":" + PermissionSeeForOthers + "]")]

        public async Task<SellenorList<Clerk.Poco.Delegation>> GetUserToOthers(string unique_id)
        {
            // unique_id comes straight from the route and is passed on unchecked; the SeeForOthers
            // permission on this action is what gates looking up another user.
            SellenorList<Clerk.Poco.Delegation> dels = await _clerkDelegationsService.GetUserToOthersAsync(unique_id);
            // The same protection applies here as to the caller's own lists, even though the
            // caller holds the broader SeeForOthers permission.
            dels?.Protect(_dataProtector);
            return dels;
        }

        /// <summary>
        /// Returns a Sellenor List of all delegations to the passed user.
        /// </summary>
        /// <param name="unique_id">The unique id.</param>
        /// <returns>
        /// A List of Delegations to a user from others.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetOthersToUser", PermissionClass, Permission = PermissionSeeForOthers)]
        [Route("from_others/user/{unique_id}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access other user's delegations [" + PermissionClass + ":" + PermissionSeeForOthers + "]")]
        public async Task<SellenorList<Clerk.Poco.Delegation>> GetOthersToUser(string unique_id)
        {
            // This is the receiving-side counterpart of GetUserToOthers and is gated by the same
            // SeeForOthers permission.
            SellenorList<Clerk.Poco.Delegation> dels = await _clerkDelegationsService.GetOthersToUserAsync(unique_id);
            // The list is protected before return, as in every other read action.
            dels?.Protect(_dataProtector);
            return dels;
        }

        /// <summary>
        /// Returns a delegation with a specified id.
        /// </summary>
        /// 
        /// <param name="id">An id-number that specifies a certain delegation. These
        /// id-numbers can be received from the <see cref="Clerk.Poco.Delegation.Id"/>
        /// field of a certain delegation.</param>
        /// 
        /// <returns>
        /// A <see cref="Clerk.Poco.Delegation"/> of a deputy that has the id specified
        /// by the id-parameter.
        /// </returns>
        /// 
        /// <remarks> 
        /// Requests to the REST API are checked against the permission handler. If a user
        /// does not have the "View" permission in the "Clerk - Delegation" class, a
        /// HTTP 403 Forbidden error is returned. Also requests are
        /// rejected if the user is not valid or not logged in.
        /// The output is the POCO "delegation" in JSON format.
        /// </remarks>
        [CacheConfigLoad]
        [WCActionAuthorize("GetSingle", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
             "Not allowed to access delegations [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound,
            "Requested absence was not found")]
        public async Task<Clerk.Poco.Delegation> GetSingle(long id)
        {
            // The {id:long} route constraint rejects non-numeric ids before this action runs. If
            // nothing is found, null is returned here; any NotFound response must come from the
            // service.
            Clerk.Poco.Delegation del = await _clerkDelegationsService.GetAsync(id);
            // The null check avoids a NullReferenceException when no delegation has the requested
            // id.
            del?.Protect(_dataProtector);
            return del;
        }

        /// <summary>
        /// Creates a new Delegation
        /// </summary>
        /// 
        /// <param name="del"> A POCO representing the delegation to create. The POCO has to be
        /// in a JSON-format in the body of the POST request. The ID field is not read and can
        /// contain any value.
        /// </param> 
        /// <returns>
        /// The created delegation with its assigned id.
        /// </returns>
        /// 
        /// <remarks> 
        /// Requests to the REST API are checked against the permission handler. If a user
        /// does not have the "Create" permission in the "Clerk - Delegation" class, an
        /// HTTP 403 Forbidden error is returned.  Also requests are
        /// rejected if the user is not valid or not logged in.
        /// The output is the POCO "delegation" in JSON format.
        /// </remarks>
        [WCActionAuthorize("CreateSingle", PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to create delegation [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<Clerk.Poco.Delegation> CreateSingle([FromBody] Clerk.Poco.Delegation del)
        {
            // The request body may be null if it could not be bound; that null is passed to the
            // service without a check here.
            Clerk.Poco.Delegation createdDelegation = await _clerkDelegationsService.CreateSingleAsync(del);
            // The created object is protected before it is returned, so the client sees the same
            // form as from GetSingle.
            createdDelegation?.Protect(_dataProtector);
            return createdDelegation;
        }

        /// <summary>
        /// Updates a existing delegation with the specified id.
        /// </summary>
        /// 
        /// <param name="id">The id of the delegation to update.</param>
        /// <param name="del"> A POCO representing the delegation to update. The POCO has to be
        /// in a JSON-format in the body of the PUT request. The ID field is not read and can
        /// contain any value.</param>
        [WCActionAuthorize("UpdateSingle", PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to update delegations [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound,
            "Delegation to update was not found")]

        public async Task<Clerk.Poco.Delegation> UpdateSingle(long id, [FromBody] Clerk.Poco.Delegation del)
        {
            // The id is taken from the route and passed separately from the body, which is why any
            // Id value inside del does not decide which record is changed.
            Clerk.Poco.Delegation updatedDelegation = await _clerkDelegationsService.UpdateSingleAsync(id, del);
            // The result is protected the same way as on create and read.
            updatedDelegation?.Protect(_dataProtector);
            return updatedDelegation;
        }

        /// <summary>
        /// Deletes a delegation identified by its id.
        /// </summary>
        /// 
        /// <param name="id">The id of the delegation to delete.</param>
        [WCActionAuthorize("DeleteSingle", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to delete delegations [" + PermissionClass + ":" + PermissionDelete + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound,
            "Delegation to delete was not found")]
        public async Task DeleteSingle(long id)
        {
            // This action has no HTTP verb attribute. Web API then picks the verb from the method
            // name prefix "Delete", which is what keeps it from clashing with the PUT and GET
            // routes that share the same template.
            await _clerkDelegationsService.DeleteAsync(id);
        }

        /// <summary>
        /// Deletes delegations identified by their ids.
        /// </summary>
        /// 
        /// <param name="ids">The ids of the delegations to delete.</param>
        /// <returns>A <see cref="DeleteMultipleResult"/> that contains deleted and remaining ids.</returns>
        [WCActionAuthorize("DeleteMulti", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig(DisableLockCheck = true)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to delete delegations [" + PermissionClass + ":" + PermissionDelete + "]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
        {
            // Like DeleteSingle, the HTTP verb comes from the method name. The service result is
            // turned into a full HttpResponseMessage, so the status code and body are set by that
            // result and not by Web API's default serialization.
            return (await _clerkDelegationsService.DeleteAsync(ids)).CreateResponseMessage();
        }
    }
}
