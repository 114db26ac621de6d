/*
 * Exposes reviewer quarantine operations over HTTP under one route prefix, with each action
 * forwarding to a lazily resolved IReviewQuarantineService. The read actions (locations, filtered
 * items, details, attachment list, attachment content) carry CacheConfigLoad. The resend, release
 * and block actions do not. Each action also names its own Perm_ReviewQuarantine permission in
 * WCActionAuthorize, on top of the class-level tenant check. The two attachment actions make the
 * same service call and differ only in the permission they require and in the content disposition
 * given to the binary response.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using WebClient.Filters.Auth;
using WebClient.Filters;
using Swashbuckle.Swagger.Annotations;

namespace WebClient.Controllers
{
    /// <summary>
    /// The tenant attribute applies to every action below, and each action adds its own permission
    /// check.
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/reviewerdata.svc/quarantine")]
    public class ReviewerQuarantineController : ApiController
    {
        /// <summary>
        /// Swagger tag shared by every action, so the whole controller appears as one group.
        /// </summary>
        private const string OperationName = "Reviewer quarantine";

        /// <summary>
        /// The permission class for all actions. Each constant below is the permission one or more
        /// actions require. View covers all read actions, and Release covers both release routes.
        /// </summary>
        private const string PermissionClass = "Perm_ReviewQuarantine";
        private const string PermissionView = "View";
        private const string PermissionBlock = "Block";
        private const string PermissionRequest = "Request";
        private const string PermissionRelease = "Release";
        private const string PermissionDelete = "Delete";
        private const string PermissionDownloadAttachment = "DownloadAttachment";
        private const string PermissionPreviewAttachment = "PreviewAttachment";

        #region fields

        /// <summary>
        /// Used only by the two attachment actions, to give ResponseHelper a way to resolve the
        /// response content type.
        /// </summary>
        private readonly IMimeTypeResolver _mimeTypeResolver;
        /// <summary>
        /// Lazy defers creating the quarantine service until an action first reads Value. Building
        /// the controller alone does not create it.
        /// </summary>
        private readonly Lazy<IReviewQuarantineService> _reviewQuarantineService;

        #endregion

        #region ctor
        /// <summary>
        /// Both dependencies are injected. The controller adds no logic beyond permission
        /// attributes and response shaping.
        /// </summary>
        public ReviewerQuarantineController(IMimeTypeResolver mimeTypeResolver, Lazy<IReviewQuarantineService> reviewQuarantineService)
        {
            _mimeTypeResolver = mimeTypeResolver;
            _reviewQuarantineService = reviewQuarantineService;
        }

        /// <summary>
        /// returns the list of locations in which the logged-in user has quarantines available
        /// </summary>
        #endregion

        [CacheConfigLoad]
        [WCActionAuthorize("ListLocations", PermissionClass, Permission = PermissionView)]
        [Route("list")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list reviewer quarantines [Perm_ReviewQuarantine:View]")]
        public QuarantineIdentifierList ListLocations()
        {
            // Passes null to the service, so this route offers no way to narrow the location list.
            return _reviewQuarantineService.Value.ListLocations(null);
        }

        /// <summary>
        /// returns the list of requesting user's quarantine items (using any filters given)
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("ListItemsFiltered", PermissionClass, Permission = PermissionView)]
        [Route("items")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list reviewer quarantine content [Perm_ReviewQuarantine:View]")]
        public ContentItemList ListItemsFiltered([FromBody] RequestQuarByFilter param)
        {
            // The filter object comes from the request body and is forwarded unchanged. Any
            // filtering happens in the service.
            return _reviewQuarantineService.Value.ListItemsFiltered(param);
        }

        /// <summary>
        /// returns the quarantine item with the requested id
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetDetails", PermissionClass, Permission = PermissionView)]
        [Route("details")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get item details [Perm_ReviewQuarantine:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item was not found")]
        public ItemDetails GetDetails(string itemid)
        {
            // itemid is bound from the query string because it is a simple type. The 404
            // documented above is raised, if at all, inside the service.
            return _reviewQuarantineService.Value.GetDetails(itemid);
        }

        /// <summary>
        /// returns a list of the attachments to the quarantined message
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAttachmentList", PermissionClass, Permission = PermissionView)]
        [Route("attachmentlist")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get item attachment list [Perm_ReviewQuarantine:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item was not found")]
        public AttachmentList GetAttachmentList(string itemid)
        {
            // The same itemid binding as GetDetails. Only the attachment list of the item is
            // returned.
            return _reviewQuarantineService.Value.GetAttachmentList(itemid);
        }

        /// <summary>
        /// returns the requested attachment as a file for download
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAttachment", PermissionClass, Permission = PermissionDownloadAttachment)]
        [Route("attachment")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get item attachment [Perm_ReviewQuarantine:DownloadAttachment]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item or attachment was not found")]
        public HttpResponseMessage GetAttachment(string itemid, string attachmentid, string attachmentname)
        {
            // Fetches the raw attachment and wraps it with ContentDisposition.Attachment, so a
            // browser saves it as a download. The client-supplied attachmentname is used for the
            // file name.
            return ResponseHelper.RespondBinaryData(_reviewQuarantineService.Value.GetAttachment(itemid, attachmentid), attachmentname, _mimeTypeResolver, ContentDisposition.Attachment);
        }

        /// <summary>
        /// returns the requested attachment as a file for preview
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAttachment", PermissionClass, Permission = PermissionPreviewAttachment)]
        [Route("attachment/preview")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get item attachment [Perm_ReviewQuarantine:PreviewAttachment]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item or attachment was not found")]
        public HttpResponseMessage GetAttachmentPreview(string itemid, string attachmentid, string attachmentname)
        {
            // The same fetch as GetAttachment, but with ContentDisposition.Inline so the browser
            // may display it. It keeps the action name GetAttachment while requiring the
            // PreviewAttachment permission.
            return ResponseHelper.RespondBinaryData(_reviewQuarantineService.Value.GetAttachment(itemid, attachmentid), attachmentname, _mimeTypeResolver, ContentDisposition.Inline);
        }

        /// <summary>
        /// resends the quarantine items with the provided ids to the requesting user
        /// </summary>
        [WCActionAuthorize("ResendItemsToMe", PermissionClass, Permission = PermissionRequest)]
        [Route("resendtome")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to resend reviewer quarantine items to yourself [Perm_ReviewQuarantine:Request]")]
        public ActionResult ResendItemsToMe(RequestQuarByIds param)
        {
            // The service result is returned as-is. Which user the items are resent to is decided
            // by the service.
            return _reviewQuarantineService.Value.ResendItemsToMe(param);
        }

        /// <summary>
        /// Release quarantine items (all providers)
        /// </summary>
        [WCActionAuthorize("ReleaseItems", PermissionClass, Permission = PermissionRelease)]
        [Route("release")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to release reviewer quarantine items [Perm_ReviewQuarantine:Release]")]
        public ActionResult ReleaseItems(RequestQuarByIds param)
        {
            // Release through the service's general release path. The mailbox variant below takes
            // an extra flag.
            return _reviewQuarantineService.Value.ReleaseItems(param);
        }

        /// <summary>
        /// Release quarantine items to mailbox
        /// </summary>
        [WCActionAuthorize("ReleaseItemsToMailbox", PermissionClass, Permission = PermissionRelease)]
        [Route("releaseToMailbox")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to release reviewer quarantine items to mailbox [Perm_ReviewQuarantine:Release]")]
        public ActionResult ReleaseItemsToMailbox(RequestQuarByIds param, bool forceInbox = false)
        {
            // forceInbox is a simple type bound from the query string, and it is false when the
            // request leaves it out.
            return _reviewQuarantineService.Value.ReleaseItemsToMailbox(param, forceInbox);
        }

        /// <summary>
        /// blocks the quarantine items with the provided ids
        /// </summary>
        [WCActionAuthorize("BlockItems", PermissionClass, Permission = PermissionBlock)]
        [Route("block")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to block reviewer quarantine items [Perm_ReviewQuarantine:Block]")]
        public ActionResult BlockItems(RequestQuarByIdsWithComment param)
        {
            // Takes the comment-carrying request type, which is the only mutation here whose
            // request type includes a comment.
            return _reviewQuarantineService.Value.BlockItems(param);
        }
    }
}
