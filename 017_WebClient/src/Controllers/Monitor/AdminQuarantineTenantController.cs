/*
 * Serves the admin quarantine endpoints of the web API, with each action checked against a
 * permission of the Perm_AdminQuarantine class. The copy and address-list actions first resolve
 * the current user and load the requested quarantine items through the lazily created admin
 * quarantine service. Copying hands the items to an action processor and forwards its status to
 * the response helper. Adding a sender or sender domain loads one address list through the address
 * list service and edits its patterns inside the service's after-export callback. The address-list
 * entity filter depends on the multi-tenant setting, which is read once when the controller is
 * constructed.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ObjAccess;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using TC;
using TC.Poco;
using AddressListBase = TC.Poco.AddressListBase;
using QuarantineItem = TC.QuarantineItem;
using LocationBase = TC.Poco.LocationBase;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/admindata.svc/quarantine")]
    public class AdminQuarantineTenantController : ApiController
    {
        private const string OperationName = "Administrator quarantine";
        private const string PermissionClass = "Perm_AdminQuarantine";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";
        private const string PermissionCanAddDomainToAddresslist = "CanAddDomainToAddresslist";
        /// <summary>
        /// Status domain under which the copy result's code and description are reported to the
        /// response status helper.
        /// </summary>
        private const string StatusDomain = "ADMIN";

        /// <summary>
        /// Quarantine type passed to every copy operation, so copies are always made as admin
        /// quarantine items.
        /// </summary>
        private static readonly QuarantineType QuarantineType = QuarantineType.AdminQuarantine;

        private readonly IControllerServices<AddressListBase, AddressListGlobal> _addressListService;
        private readonly ILogger<AdminQuarantineTenantController> _logger;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Lazy, so the admin quarantine service is only created when an action first reads Value;
        /// GetAvailableQuarantines and GetAddressLists never create it.
        /// </summary>
        private readonly Lazy<IAdminQuarantineService> _adminQuarantineService;
        private readonly IQuarantineMonitorManager _quarantineMonitorManager;
        private readonly IResponseStatusHelper _responseStatusHelper;

        private readonly WebClientConfiguration _webClientConfiguration;

        /// <summary>
        /// default constructor traditional way
        /// </summary>
        /// <param name="currentUserService"></param>
        public AdminQuarantineTenantController(
            ILogger<AdminQuarantineTenantController> logger,
            ICurrentUserService currentUserService,
            IControllerServices<AddressListBase, AddressListGlobal> addressListService,
            Lazy<IAdminQuarantineService> adminQuarantineService,
            IQuarantineMonitorManager quarantineMonitorManager,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            IResponseStatusHelper responseStatusHelper)
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _addressListService = addressListService;
            _adminQuarantineService = adminQuarantineService;
            _quarantineMonitorManager = quarantineMonitorManager;
            _responseStatusHelper = responseStatusHelper;
            // CurrentValue is read only here, so configuration changes made after construction are
            // not seen by this instance, including the MultiTenant flag used by ExtensibleOnly.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
        }

        /// <summary>
        /// returns available quarantine type for the current user
        /// </summary>
        /// <returns></returns>
        [WCActionAuthorize(nameof(GetAvailableQuarantines), PermissionClass, Permission = PermissionView)]
        [Route("available")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get available quarantines [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public async Task<IEnumerable<LocationBase.ReferenceObject>> GetAvailableQuarantines()
        {
            // Only locations of the Quarantine type are requested from the monitor manager.
            return await _quarantineMonitorManager.GetAvailableQuarantines(new[] { TC.Root.LocationType.Quarantine });
        }

        /// <summary>
        /// Copy Item Id's to Target Location
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [WCActionAuthorize(nameof(CopyItems), PermissionClass, Permission = PermissionEdit)]
        [Route("copy")]
        [HttpPost]
        [SwaggerOperation(null, Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to copy items in admin quarantine [" + PermissionClass + ":" + PermissionEdit + "]")]
        public ActionResult CopyItems([FromBody] RequestQuarByIdsTargetLocation param)
        {
            // The target location is validated before any lookup, so a null, empty or whitespace
            // target fails with a bad request and no items are loaded.
            if (string.IsNullOrWhiteSpace(param.TargetLocation))
            {
                throw new ExceptionBadRequest("Target location must be given");
            }

            var user = _currentUserService.GetCurrentUser();

            _logger.LogDebug("{RequestedItemsCount} item(s) requested.", param.ItemIds.Length);

            // Only the items the service returns for this user and these IDs are copied; IDs it
            // does not return never reach the action processor.
            var items = _adminQuarantineService.Value.GetQuarantineItems(user, param.ItemIds);
            if (items == null || items.Count == 0)
            {
                _logger.LogDebug("Requested items were not found!");
                // When nothing is found, the response body is null, whereas UpdateAddressList
                // returns an ActionResult in the same case.
                return null;
            }

            _logger.LogDebug("{ItemsFoundCount} item(s) found.", items.Count);

            // A new action processor is created for each call and bound to the current username.
            var result = _adminQuarantineService.Value.CreateActionProcessor(user.Username).CopyItems(items, param.TargetLocation, QuarantineType);

            // The processor's status code and description are forwarded under the ADMIN domain
            // before the result is returned.
            _responseStatusHelper.SendErrorCode(result.StatusCode, StatusDomain, result.StatusDescription);

            _logger.LogDebug("{ItemsCopySuccessCount} item(s) copied. {ItemsCopyFailedCount} item(s) failed.", result.SuccessIds.Count, result.FailedIds.Count);
            return result;
        }

        /// <summary>
        /// Deliver list of available address lists for admin quarantine
        /// </summary>
        /// <returns></returns>
        [WCActionAuthorize(nameof(GetAddressLists), PermissionClass, Permission = PermissionView)]
        [Route("addresslist")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get address lists [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public IEnumerable<AddressListBase.ReferenceObject> GetAddressLists()
        {
            // Only address lists that match ExtensibleOnly and are requested with Edit access are
            // returned, each mapped to a reference object.
            return _addressListService.GetFiltered(ExtensibleOnly, parameters => parameters.AccessRight = AccessRightEditable.MemberSchema.Edit).Entities.Select(e => new AddressListBase.ReferenceObject(e));
        }

        /// <summary>
        /// AddressList to add sender in quarantine
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [WCActionAuthorize(nameof(AddSenderToAddressList), PermissionClass, Permission = PermissionEdit)]
        [Route("addresslist/{id:long}/addsender")]
        [HttpPost]
        [SwaggerOperation(null, Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add sender to address list [" + PermissionClass + ":" + PermissionEdit + "]")]
        public ActionResult AddSenderToAddressList(long id, [FromBody] RequestQuarByIds ids)
        {
            // The sender address is added unchanged as the pattern.
            return UpdateAddressList(id, ids.ItemIds, e => e.Sender);
        }

        /// <summary>
        /// AddressList to add domain of sender in quarantine
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [WCActionAuthorize(nameof(AddSenderDomainToAddressList), PermissionClass, Permission = PermissionCanAddDomainToAddresslist)]
        [Route("addresslist/{id:long}/addsenderdomain")]
        [HttpPost]
        [SwaggerOperation(null, Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add sender domain to address list [" + PermissionClass + ":" + PermissionCanAddDomainToAddresslist + "]")]
        public ActionResult AddSenderDomainToAddressList(long id, [FromBody] RequestQuarByIds ids)
        {
            return UpdateAddressList(id, ids.ItemIds, e =>
            {
                string[] split = e.Sender.Split(new[] { "@" }, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length != 2)
                {
                    return null;
                }
                return $"*@{split[1]}";
            });
        }

        /// <summary>
        /// Loads the quarantine items and applies getPatternToAdd to each one inside the address
        /// list service's update. The ActionResult built in the callback is captured in retval,
        /// which also shows whether the callback ran and how often.
        /// </summary>
        private ActionResult UpdateAddressList(long id, string[] ids, Func<QuarantineItem, string> getPatternToAdd)
        {
            ActionResult retval = null;

            var user = _currentUserService.GetCurrentUser();

            var items = _adminQuarantineService.Value.GetQuarantineItems(user, ids);

            _logger.LogDebug("{RequestedItemsCount} item(s) requested.", ids.Length);

            if (items == null || !items.Any())
            {
                _logger.LogDebug("Requested items were not found!");
                return new ActionResult(null, new ItemIdentifier.List(items), null);
            }

            // The list is not modified by the entity passed here; the edit happens in
            // AfterEntityExport, which receives the loaded AddressListGlobal and writes new
            // patterns into it.
            _addressListService.UpdateSingle(id, new AddressListBaseDummy(), parameters =>
            {
                // Edit access is required, matching the filter GetAddressLists uses, so only lists
                // the user can edit are processed.
                parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                parameters.AfterEntityExport = gemini =>
                {
                    // A second invocation of the callback for the same ID would insert the
                    // patterns again, so it fails with a server error instead.
                    if (retval != null)
                    {
                        throw new ExceptionServerError($"Address list with ID {id} was processed MULTIPLE TIMES");
                    }

                    retval = InsertIntoAddressList(gemini, items, getPatternToAdd);
                };
            });

            // If the service never invoked the callback, the request fails with a server error
            // rather than returning null.
            if (retval == null)
            {
                throw new ExceptionServerError($"Address list with ID {id} was NOT processed");
            }

            return retval;
        }

        /// <summary>
        /// Merges one pattern per quarantine item into the list's patterns and counts each outcome.
        /// For example, three items where two share a sender and one yields no pattern give added
        /// 1, skipped 1 and empty 1.
        /// </summary>
        private static ActionResult InsertIntoAddressList(AddressListGlobal al, ICollection<QuarantineItem> items, Func<QuarantineItem, string> getPatternToAdd)
        {
            var gAddresses = AddressListConverter.AsRawList(al.Patterns);

            // extract existing addresses
            var existingAddresses = gAddresses.Select(AddressListConverter.ExtractEmailAddress).ToList();

            // counter build for messages
            var skippedEntries = 0;
            var addedEntries = 0;
            var emptyEntries = 0;

            foreach (var item in items)
            {
                var patternToAdd = getPatternToAdd(item);
                if (string.IsNullOrWhiteSpace(patternToAdd))
                {
                    emptyEntries++;
                    continue;
                }

                if (existingAddresses.Contains(patternToAdd))
                {
                    skippedEntries++;
                    continue;
                }

                // The new pattern is also recorded as existing, so a later item in the same
                // request with the same sender or domain is counted as skipped.
                existingAddresses.Add(patternToAdd);
                gAddresses.Add(AddressListConverter.CreatePattern(patternToAdd));
                addedEntries++;
            }

            // store result
            if (addedEntries != 0)
            {
                // Patterns are rewritten only when something was added, so the list is left
                // untouched when all entries were skipped or empty.
                al.Patterns = AddressListConverter.FromRawList(gAddresses);
            }

            // The identifier list covers all loaded items, including skipped and empty ones,
            // alongside the three counters.
            return new ActionResultAL(addedEntries, skippedEntries, emptyEntries, new ItemIdentifier.List(items));
        }

        /// <summary>
        /// Builds the selector for GetAddressLists: IsExtensible must be true, and in multi-tenant
        /// mode MasterID must also be non-zero.
        /// </summary>
        private SellenorDBSelector ExtensibleOnly
        {
            get
            {
                var selector = new SellenorDBSelector(true);
                selector.AddNode(SellenorDBFilter.F(AddressListGlobal.MemberSchema.IsExtensible, true));
                if (_webClientConfiguration.MultiTenant)
                {
                    selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.NE));
                }

                return selector;
            }
        }
    }
}
