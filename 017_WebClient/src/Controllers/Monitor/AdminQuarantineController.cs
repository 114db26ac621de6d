using System;
using System.Net.Http;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using static ObjAccess.Root;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;
using static System.Net.HttpStatusCode;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// operate on admin quarantine
    /// </summary>
    [RoutePrefix("api/tellavel/admindata.svc/quarantine")]
    [WCAuthorizeByType(TokenType.Master | TokenType.Tenant)]
    public class AdminQuarantineController : ApiController
    {
        /// <summary>
        /// All actions in this controller are checked against this one permission class. Each
        /// action adds its own permission on top, and the Forbidden texts quote the pair as
        /// "Perm_AdminQuarantine:Permission". If a constant here is renamed, the matching Forbidden
        /// text must change with it.
        /// </summary>
        const string PermissionClass = "Perm_AdminQuarantine";
        const string PermissionView = "View";
        const string PermissionEdit = "Edit";
        const string PermissionRequest = "Request";
        const string PermissionRelease = "Release";
        const string PermissionDelete = "Delete";
        const string PermissionDownloadAttachment = "DownloadAttachment";
        const string PermissionPreviewAttachment = "PreviewAttachment";
        const string PermissionDownloadMail = "DownloadMail";

        /// <summary>
        /// This is the Swagger tag shared by every action, so they all appear under one group.
        /// </summary>
        private const string OperationName = "Administrator quarantine";

        /// <summary>
        /// The service is wrapped in Lazy, so it is only created on the first call to Value inside
        /// an action. A request that fails the authorize filter never builds it.
        /// </summary>
        private readonly Lazy<IAdminQuarantineService> _adminQuarantineService;
        private readonly IMimeTypeResolver _mimeTypeResolver;

        /// <summary>
        /// create instance
        /// </summary>
        /// <param name="mimeTypeResolver">mime type resolver service</param>
        /// <param name="adminQuarantineService">quarantine service</param>
        public AdminQuarantineController(IMimeTypeResolver mimeTypeResolver,
            Lazy<IAdminQuarantineService> adminQuarantineService)
        {
            _mimeTypeResolver = mimeTypeResolver;
            _adminQuarantineService = adminQuarantineService;
        }

        /// <summary>
        /// list all globally available quarantine location identifiers
        /// </summary>
        /// <returns>quarantine location identifiers</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(ListLocations), PermissionClass, Permission = PermissionView)]
        [Route("list")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to list admin quarantines [Perm_AdminQuarantine:View]")]
        public QuarantineIdentifierList ListLocations()
        {
            // Passing null asks the service for the location list with no narrowing argument.
            // Unlike ListItemIds, this action takes nothing from the query string that could be
            // forwarded here.
            return _adminQuarantineService.Value.ListLocations(null);
        }

        /// <summary>
        /// list filtered quarantine items
        /// </summary>
        /// <param name="param">request parameter (filter)</param>
        /// <returns>list of quarantine items</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(ListItemsFiltered), PermissionClass, Permission = PermissionView)]
        [Route("items")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to list admin quarantine content [Perm_AdminQuarantine:View]")]
        public ContentItemList ListItemsFiltered([FromBody] RequestQuarByFilter param)
        {
            return _adminQuarantineService.Value.ListItemsFiltered(param);
        }

        /// <summary>
        /// delete all filtered admin quarantine items
        /// </summary>
        /// <param name="param">request parameter (filter)</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(DeleteItems), PermissionClass, Permission = PermissionDelete)]
        [Route("deleteByFilter")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to delete admin quarantine items [Perm_AdminQuarantine:Delete]")]
        public IActionResult DeleteItemsByFilter([FromBody] RequestQuarByFilter param)
        {
            // This deletes every item the filter matches, not only the items on one page of
            // results. It is authorized under the DeleteItems name with the Delete permission, the
            // same check that guards deletion by ids.
            return _adminQuarantineService.Value.DeleteItemsByFilter(param);
        }

        /// <summary>
        /// get mail item details
        /// </summary>
        /// <param name="itemid">unique item identifier</param>
        /// <returns>mail item</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetDetails), PermissionClass, Permission = PermissionView)]
        [Route("details")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to get item details [Perm_AdminQuarantine:View]")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, "Quarantine item was not found")]
        public ItemDetails GetDetails(string itemid)
        {
            return _adminQuarantineService.Value.GetDetails(itemid);
        }

        /// <summary>
        /// get mail item attachment list
        /// </summary>
        /// <param name="itemid">unique item identifier</param>
        /// <returns>attachment list</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAttachmentList), PermissionClass, Permission = PermissionView)]
        [Route("attachmentlist")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to get item attachment list [Perm_AdminQuarantine:View]")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, "Quarantine item was not found")]
        public AttachmentList GetAttachmentList(string itemid)
        {
            return _adminQuarantineService.Value.GetAttachmentList(itemid);
        }

        /// <summary>
        /// get single attachment
        /// </summary>
        /// <param name="itemid">unique item identifier</param>
        /// <param name="attachmentid">attachment identifier</param>
        /// <param name="attachmentname">name of attachment, used to determine correct mime type (optional)</param>
        /// <returns>http response with attachment contents</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAttachment), PermissionClass, Permission = PermissionDownloadAttachment)]
        [Route("attachment")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to get item attachment [Perm_AdminQuarantine:DownloadAttachment]")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, "Quarantine item or attachment was not found")]
        public HttpResponseMessage GetAttachment(string itemid, string attachmentid, string attachmentname)
        {
            // The attachment name is not passed to the service. It is used only afterwards, by the
            // mime type resolver, and the docs mark it as optional, so the response has to cope
            // when it is missing.
            var result = _adminQuarantineService.Value.GetAttachment(itemid, attachmentid);

            // The attachment and its preview both call the same service method. The only
            // difference is the disposition: Attachment here makes the browser save the file, and
            // Inline in GetAttachmentPreview lets it render the file.
            return ResponseHelper.RespondBinaryData(result, attachmentname, _mimeTypeResolver,
                ContentDisposition.Attachment);
        }

        /// <summary>
        /// get single attachment for preview in browser
        /// </summary>
        /// <param name="itemid">unique item identifier</param>
        /// <param name="attachmentid">attachment identifier</param>
        /// <param name="attachmentname">name of attachment, used to determine correct mime type (optional)</param>
        /// <returns>http response with attachment contents</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAttachment), PermissionClass, Permission = PermissionPreviewAttachment)]
        [Route("attachment/preview")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to get item attachment [Perm_AdminQuarantine:PreviewAttachment]")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, "Quarantine item or attachment was not found")]
        public HttpResponseMessage GetAttachmentPreview(string itemid, string attachmentid, string attachmentname)
        {
            var result = _adminQuarantineService.Value.GetAttachment(itemid, attachmentid);

            // The Inline disposition asks the browser to display the content in place. That is why
            // this route is checked against PreviewAttachment and not DownloadAttachment, even
            // though the authorize attribute reuses the GetAttachment name.
            return ResponseHelper.RespondBinaryData(result, attachmentname, _mimeTypeResolver,
                ContentDisposition.Inline);
        }

        /// <summary>
        /// get mail item data (zip file)
        /// </summary>
        /// <param name="itemid">unique item identifier</param>
        /// <returns>http response with zipped mail data</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetMailData), PermissionClass, Permission = PermissionDownloadMail)]
        [Route("maildata")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to get item data [Perm_AdminQuarantine:DownloadMail]")]
        [SwaggerResponse(System.Net.HttpStatusCode.NotFound, "item was not found")]
        public HttpResponseMessage GetMailData(string itemid)
        {
            var zipFile = _adminQuarantineService.Value.GetMailData(itemid);

            // The file name is fixed at "data.zip" because the service returns the mail packed as
            // a zip. The resolver uses this name to choose the content type.
            return ResponseHelper.RespondBinaryData(zipFile, "data.zip", _mimeTypeResolver,
                ContentDisposition.Attachment);
        }

        /// <summary>
        /// delete array of admin quarantine items
        /// </summary>
        /// <param name="param">request parameter</param>
        /// <param name="direction">direction in clustered rulestacks (0: outbound, 1: inbound)</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(DeleteItems), PermissionClass, Permission = PermissionDelete)]
        [Route("delete")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to delete admin quarantine items [Perm_AdminQuarantine:Delete]")]
        public IActionResult DeleteItems(RequestQuarByIds param, DirectionOption direction = DirectionOption.Outbox)
        {
            // The direction defaults to Outbox when the caller leaves it out. The docs give 0
            // for outbound and 1 for inbound, so a caller who means inbound must send it
            // explicitly.
            return _adminQuarantineService.Value.DeleteItems(param, direction);
        }

        /// <summary>
        /// release array of admin quarantine items with standard options
        /// </summary>
        /// <param name="param">request parameter</param>
        /// <param name="direction">direction in clustered rulestacks (0: outbound, 1: inbound)</param>
        /// <param name="encrypt">true if encrypt item on release</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(ReleaseItems), PermissionClass, Permission = PermissionRelease)]
        [Route("release")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to release admin quarantine items [Perm_AdminQuarantine:Release]")]
        public IActionResult ReleaseItems(RequestQuarByIds param, DirectionOption direction = DirectionOption.Outbox, bool encrypt = false)
        {
            // Encryption is off unless the caller sets it. The direction follows the same Outbox
            // default as DeleteItems.
            return _adminQuarantineService.Value.ReleaseItems(param, direction, encrypt);
        }

        /// <summary>
        /// release all filtered admin quarantine items with standard options
        /// </summary>
        /// <param name="param">request parameter (filter)</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(ReleaseItems), PermissionClass, Permission = PermissionRelease)]
        [Route("basicReleaseByFilter")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to release admin quarantine items [Perm_AdminQuarantine:Release]")]
        public IActionResult ReleaseItemsByFilter(RequestQuarByFilter param)
        {
            // Unlike release by ids, the filter variant passes no direction and no encrypt flag.
            // Only the filter from the body reaches the service.
            return _adminQuarantineService.Value.ReleaseItemsByFilter(param);
        }

        /// <summary>
        /// resend array of admin quarantine items to user who requested quarantine (user of request token)
        /// </summary>
        /// <param name="param">request parameter</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(ResendItemsToMe), PermissionClass, Permission = PermissionRequest)]
        [Route("resendtome")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to resend admin quarantine items to yourself [Perm_AdminQuarantine:Request]")]
        public IActionResult ResendItemsToMe(RequestQuarByIds param)
        {
            // The recipient comes from the request token, not from the body. This is why the
            // action needs the Request permission and not Release.
            return _adminQuarantineService.Value.ResendItemsToMe(param);
        }

        /// <summary>
        /// resend all filtered admin quarantine items to user who requested quarantine (user of request token)
        /// </summary>
        /// <param name="param">request parameter (filter)</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(ResendItemsToMe), PermissionClass, Permission = PermissionRequest)]
        [Route("resendtomeByFilter")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to resend admin quarantine items to yourself [Perm_AdminQuarantine:Request]")]
        public IActionResult ResendItemsToMeByFilter(RequestQuarByFilter param)
        {
            return _adminQuarantineService.Value.ResendItemsToMeByFilter(param);
        }

        /// <summary>
        /// release items with advanced options (see descriptions of enum EstimatorResult)
        /// </summary>
        /// <param name="param">request parameter</param>
        /// <param name="direction">direction in clustered rulestacks (0: outbound, 1: inbound)</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(ReleaseItemsAdvanced), PermissionClass, Permission = PermissionRelease)]
        [Route("releaseadvanced")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to release admin quarantine items [Perm_AdminQuarantine:Release]")]
        public IActionResult ReleaseItemsAdvanced(RequestQuarByIdsAdvanced param, DirectionOption direction = DirectionOption.Outbox)
        {
            // The by-ids advanced release takes a direction. The filter variant below does not,
            // and relies on whatever the advanced filter object carries.
            return _adminQuarantineService.Value.ReleaseItemsAdvanced(param, direction);
        }

        /// <summary>
        /// release multiple items with advanced options (see descriptions of enum EstimatorResult)
        /// </summary>
        /// <param name="param">request parameter (filter)</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(ReleaseItemsAdvanced), PermissionClass, Permission = PermissionRelease)]
        [Route("releaseadvancedByFilter")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to release admin quarantine items [Perm_AdminQuarantine:Release]")]
        public IActionResult ReleaseItemsAdvancedByFilter(RequestQuarByFilterAdvanced param)
        {
            return _adminQuarantineService.Value.ReleaseItemsAdvancedByFilter(param);
        }

        /// <summary>
        /// release array of admin quarantine items to inbox mailbox, items will be delivered contrary to normal release to used destinations
        /// </summary>
        /// <param name="param">request parameter</param>
        /// <param name="forceInbox">true to force delivery to inbox folder (use incoming rules)</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(ReleaseItemsToMailbox), PermissionClass, Permission = PermissionRelease)]
        [Route("releaseToMailbox")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to release admin quarantine items to mailbox [Perm_AdminQuarantine:Release]")]
        public IActionResult ReleaseItemsToMailbox(RequestQuarByIds param, bool forceInbox = false)
        {
            // By default forceInbox is false, so incoming rules are not forced. The by-filter
            // variant uses the same default.
            return _adminQuarantineService.Value.ReleaseItemsToMailbox(param, forceInbox);
        }

        /// <summary>
        /// release all filtered admin quarantine items to inbox mailbox, items will be delivered contrary to normal release to used destinations
        /// </summary>
        /// <param name="param">request parameter (filter)</param>
        /// <param name="forceInbox">true to force delivery to inbox folder (use incoming rules)</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(ReleaseItemsToMailbox), PermissionClass, Permission = PermissionRelease)]
        [Route("releaseToMailboxByFilter")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to release admin quarantine items to mailbox [Perm_AdminQuarantine:Release]")]
        public IActionResult ReleaseItemsToMailboxByFilter(RequestQuarByFilter param, bool forceInbox = false)
        {
            return _adminQuarantineService.Value.ReleaseItemsToMailboxByFilter(param, forceInbox);
        }

        /// <summary>
        /// set label in admin quarantine
        /// </summary>
        /// <param name="param">request parameter</param>
        /// <returns>action result</returns>
        [WCActionAuthorize(nameof(SetLabel), PermissionClass, Permission = PermissionEdit)]
        [Route("label")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to reset label in admin quarantine [Perm_AdminQuarantine:Edit]")]
        public IActionResult SetLabel(RequestQuarByIdsLabel param)
        {
            // The Forbidden text says "reset", but this route sets the label given in the request.
            // It requires Edit, the only place this class uses that permission.
            return _adminQuarantineService.Value.SetLabel(param);
        }

        /// <summary>
        /// purge selected admin or perpetrator quarantine
        /// </summary>
        /// <param name="locationKey">quarantine location key</param>
        /// <remarks>Area level admin can purge quarantines of all domains</remarks>
        [WCActionAuthorize(nameof(PurgeQuarantine), PermissionClass, Permission = PermissionDelete)]
        [Route("purge")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to purge quarantine [Perm_AdminQuarantine:Delete]")]
        public void PurgeQuarantine(string locationKey)
        {
            // This empties a whole location chosen by its key, so it shares the Delete permission
            // with item deletion. It is an HttpGet that returns nothing, so success comes back as
            // an empty response.
            _adminQuarantineService.Value.PurgeQuarantine(locationKey);
        }

        /// <summary>
        /// list only IDs of quarantine items
        /// </summary>
        /// <param name="locationId">location identifier</param>
        /// <param name="hostId">host identifier</param>
        /// <returns>item identifiers</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(ListItemIds), PermissionClass, Permission = PermissionView)]
        [Route("itemids")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to list admin quarantine content IDs [Perm_AdminQuarantine:View]")]
        public ItemIdentifierList ListItemIds(string locationId = null, string hostId = null)
        {
            // Both filters are optional. When they are left out, null goes on to the service.
            return _adminQuarantineService.Value.ListItemIds(locationId, hostId);
        }

        /// <summary>
        /// get details of item list
        /// </summary>
        /// <param name="param">item identifiers</param>
        /// <returns>item details</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetItemsByIds), PermissionClass, Permission = PermissionView)]
        [Route("itemsbyids")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to get admin quarantine content [Perm_AdminQuarantine:View]")]
        public ContentItemList GetItemsByIds(RequestQuarByIds param)
        {
            // This is a read-only lookup, so it is guarded by View even though it is a POST. The
            // POST is there only so the ids can travel in the body.
            return _adminQuarantineService.Value.GetItemsByIds(param);
        }

        /// <summary>
        /// list all servers with quarantine
        /// </summary>
        /// <returns>all servers with quarantine items</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(ListServers), PermissionClass, Permission = PermissionView)]
        [Route("servers")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to list servers in admin quarantine [Perm_AdminQuarantine:View]")]
        public ServerIdentifierList ListServers()
        {
            return _adminQuarantineService.Value.ListServers();
        }

        /// <summary>
        /// list job types
        /// </summary>
        /// <returns>all job types that have items in quarantine</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("ListjobTypes", PermissionClass, Permission = PermissionView)]
        [Route("jobtypes")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to list job types in admin quarantine [Perm_AdminQuarantine:View]")]
        public JobTypeList ListJobTypes()
        {
            return _adminQuarantineService.Value.ListJobTypes();
        }

        /// <summary>
        /// list all job names with items
        /// </summary>
        /// <returns>all job names that have items in quarantine</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(ListJobNames), PermissionClass, Permission = PermissionView)]
        [Route("jobnames")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to list job names in admin quarantine [Perm_AdminQuarantine:View]")]
        public JobNameList ListJobNames()
        {
            return _adminQuarantineService.Value.ListJobNames();
        }

        /// <summary>
        /// list all labels in quarantine
        /// </summary>
        /// <returns>all labels in quarantine</returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(ListLabels), PermissionClass, Permission = PermissionView)]
        [Route("labels")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(Forbidden, "Not allowed to list labels in admin quarantine [Perm_AdminQuarantine:View]")]
        public LabelList ListLabels()
        {
            return _adminQuarantineService.Value.ListLabels();
        }
    }
}
