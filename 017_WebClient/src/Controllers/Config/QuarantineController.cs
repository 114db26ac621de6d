using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using Newtonsoft.Json.Serialization;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using TC.Poco;
using OBDALIA.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config
{
    /// <summary>
    /// Quarantine endpoint
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/quarantine")]
    public class QuarantineController : ApiController
    {
        /// <summary>
        /// This is the Swagger tag that groups every endpoint of this controller under one heading.
        /// </summary>
        internal const string SwaggerDisplayName = "Locations";

        /// <summary>
        /// Each action pairs this permission class with one of the permission names below in its
        /// WCActionAuthorize attribute. The Forbidden response texts also quote both parts, so
        /// renaming a constant changes the documented text as well.
        /// </summary>
        internal const string PermissionClass = "Perm_LocationBase";
        /// <summary>
        /// This is internal rather than private, so other code in the assembly can refer to the
        /// same view permission name.
        /// </summary>
        internal const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";


        /// <summary>
        /// Every service call in this controller passes this set, so it fixes which location types
        /// the endpoints can read, create, update or delete. A type missing here cannot be reached
        /// through this API even if it exists in storage. The set is also what
        /// CheckAllowedLocationTypes checks against. Contains does a linear scan over five entries,
        /// so order has no effect on behaviour.
        /// </summary>
        internal static readonly IEnumerable<long> VisibleQuarantineTypes = new[] { 0L, 7L, 8L, 6L, 9L };

        /// <summary>
        /// The service does all storage work. Every call passes the visible types explicitly rather
        /// than the service holding them.
        /// </summary>
        private readonly ILocationBaseService _locationBaseService;
        /// <summary>
        /// This protector is applied to every LocationBase and LocationSummary result before it
        /// leaves the controller, except the plain template result.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// Both dependencies are supplied by construction and stored without checks.
        /// </summary>
        public QuarantineController(ILocationBaseService locationBaseService, IDataProtector dataProtector)
        {
            _locationBaseService = locationBaseService;
            _dataProtector = dataProtector;
        }


        /// <summary>
        ///     Get all LocationBases
        /// </summary>
        /// <param name="includeReferences">Set  to <c>false</c> to exclude referenced (location no longer in use).</param>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns location configuration.</returns>
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<SellenorList<LocationBase>> GetAll(bool includeReferences = false, CancellationToken cancellationToken = new CancellationToken())
        {
            // includeReferences defaults to false, which leaves out referenced locations unless
            // the caller asks for them.
            var result = await _locationBaseService.GetAllAsync(VisibleQuarantineTypes, includeReferences, cancellationToken);
            // Sensitive values in the returned list are protected before serialization, so the
            // client never receives them in plain form. The null-conditional call lets a null
            // result go back to the client as it is, with no exception.
            result?.Protect(_dataProtector);

            return result;
        }


        /// <summary>
        ///     Get location
        /// </summary>
        /// <param name="id">Id of requested location</param>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns the location.</returns>
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("{id}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested location was not found")]
        [CacheConfigLoad]
        public async Task<LocationBase> GetSingle(long id, CancellationToken cancellationToken)
        {
            // The visible types go along with the id, so the lookup is limited to locations of
            // those types.
            var result = await _locationBaseService.GetAsync(id, VisibleQuarantineTypes, cancellationToken);
            // A null result is returned unchanged. The NotFound response listed above then depends
            // on how the pipeline treats a null return.
            result?.Protect(_dataProtector);

            return result;
        }


        /// <summary>
        ///     Get empty template of LocationBase with initial values
        /// </summary>
        /// <param name="quarantineType">See <see cref="LocationBase.LOCATION_TYPE_QUARANTINE"/> and <see cref="LocationBase.LOCATION_TYPE_BLACKLIST"/> and <see cref="LocationBase.LOCATION_TYPE_WHITELIST"/> and <see cref="LocationBase.LOCATION_TYPE_BLACKLIST_PER_RECIPIENT"/> and <see cref="LocationBase.LOCATION_TYPE_WHITELIST_PER_RECIPIENT"/>.</param>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns the location template.</returns>
        [WCActionAuthorize(nameof(GetTemplateAsync), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("template")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations")]
        [CacheConfigLoad]
        public async Task<LocationBase> GetTemplateAsync(long quarantineType, CancellationToken cancellationToken)
        {
            // The check runs before the service call, so an unlisted type is rejected as a bad
            // request and never reaches the service.
            CheckAllowedLocationTypes(quarantineType);

            // The visible types are passed on even though quarantineType has already been checked
            // against them.
            return await _locationBaseService.GetTemplateAsync(quarantineType, VisibleQuarantineTypes, cancellationToken);
        }


        /// <summary>
        ///     Create new LocationBase
        /// </summary>
        /// <param name="quarantine">Object to store.</param>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns the stored object.</returns>
        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [HttpPost, Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations")]
        public async Task<LocationBase> CreateSingle([FromBody] LocationBase4Create quarantine, CancellationToken cancellationToken)
        {
            // The body is the create-specific type, LocationBase4Create, while update takes a full
            // LocationBase.
            var result = await _locationBaseService.CreateAsync(quarantine, VisibleQuarantineTypes, cancellationToken);
            // The stored object comes back through the same protection as the read endpoints, so a
            // create response never shows more than a later GET would.
            result?.Protect(_dataProtector);

            return result;
        }


        /// <summary>
        ///     Update an existing LocationBase
        /// </summary>
        /// <param name="id">Id of quarantine to update</param>
        /// <param name="quarantine">Object to update.</param>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns the stored object.</returns>
        [WCActionAuthorize("UpdateSingle", PermissionClass, Permission = PermissionEdit)]
        [HttpPut, Route("{id}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations")]
        [SwaggerResponse(HttpStatusCode.NotFound, "location to update was not found")]
        public async Task<LocationBase> UpdateSingleAsync(long id, [FromBody] LocationBase quarantine, CancellationToken cancellationToken)
        {
            // The id from the route and the body are passed separately, so the route id is what
            // the service receives as the target.
            var result = await _locationBaseService.UpdateAsync(id, quarantine, VisibleQuarantineTypes, cancellationToken);
            // Protection is applied to the stored result that comes back, not to the incoming
            // body.
            result?.Protect(_dataProtector);

            return result;
        }


        /// <summary>
        ///     Delete multiple locations, also referenced quarantines (location is in use).
        /// </summary>
        /// <param name="ids">Ids of the objects to delete.</param>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>
        ///     Returns an <see cref="HttpResponseMessage" />.
        ///     The <see cref="HttpResponseMessage.StatusCode" /> will be either <see cref="HttpStatusCode.OK" /> or
        ///     <see cref="HttpStatusCode.MultiStatus" />.
        /// </returns>
        /// <response code="200">The entities requested for deletion have been deleted successfully.</response>
        /// <response code="207">
        ///     There is at least one <counter code="500">internal server error</counter> during the deletion
        ///     of the entities requested for deletion. Inspect the response content for which entities couldn't be deleted and the
        ///     reason thereof.
        ///     <para>Content: <see cref="DeleteMultipleResult" /> serialized to JSON.</para>
        /// </response>
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [HttpDelete, Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete locations")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids, CancellationToken cancellationToken)
        {
            // The whole id collection is handed over in one call together with the visible types.
            // The outcome per entity is carried in the result rather than thrown.
            var result = await _locationBaseService.DeleteAsync(ids, VisibleQuarantineTypes, cancellationToken);

            // This turns the aggregate result into 200 when all deletions succeeded, or 207 with a
            // DeleteMultipleResult body when some failed, as described in the summary above.
            return result.CreateResponseMessage();
        }


        /// <summary>
        ///     Delete location
        /// </summary>
        /// <param name="id">Id of the location to delete.</param>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [Route("{id}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "location still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, "location to delete was not found")]
        public async Task DeleteSingle(long id, CancellationToken cancellationToken)
        {
            // The returned task is awaited, so its errors reach the client.
            await _locationBaseService.DeleteAsync(id, VisibleQuarantineTypes, cancellationToken);
        }


        /// <summary>
        ///     Get all DBConnections
        /// </summary>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns DBConnection.</returns>
        [WCActionAuthorize(nameof(GetDbConnections), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("databases")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<IEnumerable<DBConnection.ReferenceObject>> GetDbConnections(CancellationToken cancellationToken)
        {
            // Database connections come back as reference objects and are passed through without
            // protection.
            return await _locationBaseService.GetDbConnectionsAsync(cancellationToken);
        }


        /// <summary>
        ///     Get all notification templates for quarantine notifications
        /// </summary>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns notification templates.</returns>
        [WCActionAuthorize(nameof(GetNotificationTemplatesQuarantine), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("notification/quarantine")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access notification templates for quarantine notifications [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<IEnumerable<NotificationTPL.ReferenceObject>> GetNotificationTemplatesQuarantine(CancellationToken cancellationToken)
        {
            // Quarantine, summary and userlist notification templates each have their own route
            // and service call, but all of them require only the View permission.
            return await _locationBaseService.GetNotificationTemplatesQuarantineAsync(cancellationToken);
        }


        /// <summary>
        ///     Get all notification templates for summary notifications
        /// </summary>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns notification templates.</returns>
        [WCActionAuthorize(nameof(GetNotificationTemplatesSummary), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("notification/summary")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access notification templates for summary notifications [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<IEnumerable<NotificationTPL.ReferenceObject>> GetNotificationTemplatesSummary(CancellationToken cancellationToken)
        {
            return await _locationBaseService.GetNotificationTemplatesSummaryAsync(cancellationToken);
        }


        /// <summary>
        ///     Get all notification templates for user list notifications
        /// </summary>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns notification templates.</returns>
        [WCActionAuthorize(nameof(GetNotificationTemplatesUserlist), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("notification/userlist")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access notification templates for userlist notifications [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<IEnumerable<NotificationTPL.ReferenceObject>> GetNotificationTemplatesUserlist(CancellationToken cancellationToken)
        {
            return await _locationBaseService.GetNotificationTemplatesUserlistAsync(cancellationToken);
        }


        /// <summary>
        ///     Get the template to be used for summary.
        /// </summary>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns the message summary template.</returns>
        [WCActionAuthorize(nameof(GetSummaryTemplate), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("template/summary")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access summary template [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<LocationSummary> GetSummaryTemplate(CancellationToken cancellationToken)
        {
            // The summary template is protected the same way as locations, because it comes back
            // as a LocationSummary.
            var result = await _locationBaseService.GetSummaryTemplateAsync(cancellationToken);
            result?.Protect(_dataProtector);

            return result;
        }


        /// <summary>
        ///     Get all column names (field names of Message Summary and Mail Handler Log) that can possibly be used in Message Summary template or all its derivatives (blacklist, whitelist).
        /// </summary>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns a sorted collection of column names.</returns>
        [WCActionAuthorize(nameof(GetSummaryAvailableColumns), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("template/summary/columns")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access summary template column names [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<IEnumerable<string>> GetSummaryAvailableColumns(CancellationToken cancellationToken)
        {
            // Blacklist and whitelist have separate column endpoints, so this list covers all
            // template variants. The summary above says the service returns it sorted.
            return await _locationBaseService.GetSummaryAvailableColumnsAsync(cancellationToken);
        }


        /// <summary>
        ///     Get all column names (field names of Message Summary and Mail Handler Log) that can possibly be used in Message Summary template for blacklist.
        /// </summary>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns a sorted collection of column names.</returns>
        [WCActionAuthorize(nameof(GetSummaryBlacklistColumns), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("template/summary/blacklist/columns")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access summary blacklist template column names [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<IEnumerable<string>> GetSummaryBlacklistColumns(CancellationToken cancellationToken)
        {
            return await _locationBaseService.GetSummaryBlacklistColumnsAsync(cancellationToken);
        }


        /// <summary>
        ///     Get all column names (field names of Message Summary and Mail Handler Log) that can possibly be used in Message Summary template for whitelist.
        /// </summary>
        /// <param name="cancellationToken">A token used to cancel this action.</param>
        /// <returns>Returns a sorted collection of column names.</returns>
        [WCActionAuthorize(nameof(GetSummaryWhitelistColumns), PermissionClass, Permission = PermissionView)]
        [HttpGet, Route("template/summary/whitelist/columns")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access summary whitelist template column names [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<IEnumerable<string>> GetSummaryWhitelistColumns(CancellationToken cancellationToken)
        {
            return await _locationBaseService.GetSummaryWhitelistColumnsAsync(cancellationToken);
        }


        private void CheckAllowedLocationTypes(long locationType)
        {
            // Only the template endpoint calls this guard. Create, update and delete pass
            // VisibleQuarantineTypes to the service instead, so any type filtering for them
            // happens there. A quarantineType of 0 is accepted because 0 is in the set.
            if (!VisibleQuarantineTypes.Contains(locationType))
            {
                // The message repeats the rejected value as it was sent. For a request with
                // quarantineType=5 the text reads "Quarantine type 5 is unknown."
                throw new MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest($"Quarantine type {locationType} is unknown.");
            }
        }
    }
}
