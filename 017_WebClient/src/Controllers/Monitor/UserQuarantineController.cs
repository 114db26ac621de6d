/*
 * Exposes the user-facing quarantine REST API, where each action is a thin pass-through to an
 * IUserQuarantineService. Every request must pass the class-level tenant check, then an
 * action-level check that pairs the Perm_UserQuarantine class with one permission name. The read
 * actions also carry CacheConfigLoad; the delete, resend and release actions do not. The two
 * attachment actions pass the service's binary data to ResponseHelper, which builds the HTTP
 * response. All other actions return the service's result unchanged.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// The tenant check here applies to every action below, in addition to each action's own
    /// WCActionAuthorize.
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/userdata.svc/quarantine")]
    public class UserQuarantineController : ApiController
    {
        private const string SwaggerDisplayName = "User quarantine";
        /// <summary>
        /// Joined with a permission name in the Swagger Forbidden texts, giving strings such as
        /// "Perm_UserQuarantine:View".
        /// </summary>
        private const string PermissionClass = "Perm_UserQuarantine";

        private const string PermissionView = "View";
        private const string PermissionDelete = "Delete";
        /// <summary>
        /// One permission covers four actions: resend-to-me, release, release to mailbox and
        /// release to mailbox by filter.
        /// </summary>
        private const string PermissionRequest = "Request";
        /// <summary>
        /// A separate permission from Delete, so a user may delete inbound items but not outbox
        /// items, or the reverse.
        /// </summary>
        private const string PermissionDeleteOutbox = "DeleteOutbox";
        private const string PermissionDownloadAttachment = "DownloadAttachment";
        private const string PermissionPreviewAttachment = "PreviewAttachment";

        private readonly IMimeTypeResolver _mimeTypeResolver;
        /// <summary>
        /// Held as Lazy, so the service is built only when an action first reads Value; the
        /// constructor never builds it.
        /// </summary>
        private readonly System.Lazy<IUserQuarantineService> _userQuarantineService;

        public UserQuarantineController(IMimeTypeResolver mimeTypeResolver, System.Lazy<IUserQuarantineService> userQuarantineService)
        {
            _mimeTypeResolver = mimeTypeResolver;
            _userQuarantineService = userQuarantineService;
        }

        [CacheConfigLoad]
        [WCActionAuthorize("ListLocations", PermissionClass, Permission = PermissionView)]
        [Route("list")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list quarantines [" + PermissionClass + ":" + PermissionView + "]")]
        public QuarantineIdentifierList ListLocations()
        {
            // The cast selects the ListLocations overload that takes a User, with no user passed.
            return _userQuarantineService.Value.ListLocations((User)null);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("ListItemsFiltered", PermissionClass, Permission = PermissionView)]
        [Route("items")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list quarantine items [" + PermissionClass + ":" + PermissionView + "]")]
        public ContentItemList ListItemsFiltered([FromBody] RequestQuarByFilter param)
        {
            return _userQuarantineService.Value.ListItemsFiltered(param);
        }

        [WCActionAuthorize("DeleteItems", PermissionClass, Permission = PermissionDelete)]
        [Route("delete")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete user quarantine items [" + PermissionClass + ":" + PermissionDelete + "]")]
        public IActionResult DeleteItems(RequestQuarByIds param)
        {
            // Passes no direction, unlike DeleteOutboxItems, which calls the same service method
            // with DirectionOption.Outbox.
            return _userQuarantineService.Value.DeleteItems(param, ProcessingBehaviour.ProcessAsync);
        }

        [WCActionAuthorize("DeleteOutboxItems", PermissionClass, Permission = PermissionDeleteOutbox)]
        [Route("deleteOutbox")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete outbox user quarantine items [" + PermissionClass + ":" + PermissionDeleteOutbox + "]")]
        public IActionResult DeleteOutboxItems(RequestQuarByIds param)
        {
            // Same call as DeleteItems plus the Outbox direction, guarded by the DeleteOutbox
            // permission instead of Delete.
            return _userQuarantineService.Value.DeleteItems(param, ProcessingBehaviour.ProcessAsync, DirectionOption.Outbox);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetDetails", PermissionClass, Permission = PermissionView)]
        [Route("details")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to details of quarantine item [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public ItemDetails GetDetails(string itemid)
        {
            // itemid arrives as a query-string value and goes to the service unchanged.
            return _userQuarantineService.Value.GetDetails(itemid);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetAttachmentList", PermissionClass, Permission = PermissionView)]
        [Route("attachmentlist")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list attachments of quarantine item [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public AttachmentList GetAttachmentList(string itemid)
        {
            return _userQuarantineService.Value.GetAttachmentList(itemid);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetAttachment", PermissionClass, Permission = PermissionDownloadAttachment)]
        [Route("attachment")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download attachment of quarantine item [" + PermissionClass + ":" + PermissionDownloadAttachment + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item or attachment with given ID was not found")]
        public HttpResponseMessage GetAttachment(string itemid, string attachmentid, string attachmentname)
        {
            // attachmentname comes from the caller's query string and is not read from the item.
            // ResponseHelper gets it together with the MIME resolver to label the download.
            return ResponseHelper.RespondBinaryData(_userQuarantineService.Value.GetAttachment(itemid, attachmentid), attachmentname, _mimeTypeResolver);
        }

        /// <summary>
        /// Reuses the "GetAttachment" action name from the download endpoint, but requires
        /// PreviewAttachment rather than DownloadAttachment.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAttachment", PermissionClass, Permission = PermissionPreviewAttachment)]
        [Route("attachment/preview")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download attachment of quarantine item [" + PermissionClass + ":" + PermissionPreviewAttachment + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item or attachment with given ID was not found")]
        public HttpResponseMessage GetAttachmentPreview(string itemid, string attachmentid, string attachmentname)
        {
            // Fetches the same bytes as GetAttachment. The only difference is
            // ContentDisposition.Inline, which asks the browser to show the file instead of saving
            // it.
            return ResponseHelper.RespondBinaryData(_userQuarantineService.Value.GetAttachment(itemid, attachmentid), attachmentname, _mimeTypeResolver, ContentDisposition.Inline);
        }

        [WCActionAuthorize("ResendToMe", PermissionClass, Permission = PermissionRequest)]
        [Route("resendtome")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to resend quarantine items [" + PermissionClass + ":" + PermissionRequest + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public ActionResult ResendItemsToMe(RequestQuarByIdsWithInjectionTarget param)
        {
            // The body type also carries an injection target, which the service receives along
            // with the item ids.
            return _userQuarantineService.Value.ResendItemsToMe(param);
        }

        [WCActionAuthorize("Release", PermissionClass, Permission = PermissionRequest)]
        [Route("release")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to release quarantine items [" + PermissionClass + ":" + PermissionRequest + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public IActionResult ReleaseItems(RequestQuarByIds param, bool encrypt = false)
        {
            // Web API binds a simple bool like encrypt from the query string, so a call to
            // "release" without it passes false.
            return _userQuarantineService.Value.ReleaseItems(param, encrypt);
        }

        [WCActionAuthorize("ReleaseToMailbox", PermissionClass, Permission = PermissionRequest)]
        [Route("releaseToMailbox")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to release quarantine items to mailbox [" + PermissionClass + ":" + PermissionRequest + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public IActionResult ReleaseItemsToMailbox(RequestQuarByIds param, bool forceInbox = false)
        {
            // forceInbox binds from the query string like encrypt and defaults to false when
            // absent.
            return _userQuarantineService.Value.ReleaseItemsToMailbox(param, forceInbox);
        }
        
        [WCActionAuthorize("ReleaseToMailboxByFilter", PermissionClass, Permission = PermissionRequest)]
        [Route("releaseToMailboxByFilter")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to release quarantine items to mailbox [" + PermissionClass + ":" + PermissionRequest + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public IActionResult ReleaseItemsToMailboxByFilter(RequestQuarByFilter param, bool forceInbox = false)
        {
            // Works on every item matching the filter rather than on listed ids, so a broad filter
            // can release many items in one call.
            return _userQuarantineService.Value.ReleaseItemsToMailboxByFilter(param, forceInbox);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("ListItemIds", PermissionClass, Permission = PermissionView)]
        [Route("itemids")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list quarantine item ids [" + PermissionClass + ":" + PermissionView + "]")]
        public ItemIdentifierList ListItemIds(string locationId = null, string hostId = null)
        {
            // Both ids are optional query values; when one is omitted, null is passed to the
            // service.
            return _userQuarantineService.Value.ListItemIds(locationId, hostId);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetItemsByIds", PermissionClass, Permission = PermissionView)]
        [Route("itemsbyids")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list quarantine items [" + PermissionClass + ":" + PermissionView + "]")]
        public ContentItemList GetItemsByIds(RequestQuarByIds param)
        {
            // Uses POST although it only reads, because the list of ids travels in the request
            // body.
            return _userQuarantineService.Value.GetItemsByIds(param);
        }
    }
}
