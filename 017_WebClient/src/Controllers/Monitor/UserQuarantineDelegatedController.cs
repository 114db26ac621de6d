using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;

using MelvoRa.Cymerel;

using Microsoft.Extensions.Logging;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;


using ObjAccess;
using static ObjAccess.DelegationUser;

using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using ActionProcessors = MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

using MethodTimer;

using Swashbuckle.Swagger.Annotations;

using WebClient.Filters;
using WebClient.Filters.Auth;
using WebClient.Diagnostics;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// Every endpoint here acts on another user's quarantine, so each one first resolves and checks
    /// the delegating user through GetDelegatingUser before it touches any item.
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/userdata.svc/delegated")]
    public class UserQuarantineDelegatedController : ApiController
    {
        #region private fields

        private const string SwaggerDisplayName = "User quarantine delegated";
        private const string PermissionClass = "Perm_UserQuarantine";
        private const string PermissionView = "View";
        private const string PermissionDownloadAttachment = "DownloadAttachment";
        private const string PermissionPreviewAttachment = "PreviewAttachment";

        private readonly ICurrentUserService _currentUserService;
        private readonly IDataProtector _dataProtector;
        private readonly IResponseStatusHelper _responseStatusHelper;
        private readonly IDelegationService _delegationService;
        private readonly ILogger<UserQuarantineDelegatedController> _logger;
        private readonly IMimeTypeResolver _mimeTypeResolver;
        /// <summary>
        /// Lazy so the quarantine service is only built when an endpoint actually reaches it; a
        /// request that fails the delegation check never creates it.
        /// </summary>
        private readonly Lazy<IUserQuarantineService> _userQuarantineService;
        #endregion

        #region ctor
        public UserQuarantineDelegatedController(
            ILogger<UserQuarantineDelegatedController> logger,
            ICurrentUserService currentUserService,
            IMimeTypeResolver mimeTypeResolver,
            Lazy<IUserQuarantineService> userQuarantineService,
            IDelegationService delegationService,
            IDataProtector dataProtector,
            IResponseStatusHelper responseStatusHelper
        )
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _mimeTypeResolver = mimeTypeResolver;
            _userQuarantineService = userQuarantineService;
            _delegationService = delegationService;
            _dataProtector = dataProtector;
            _responseStatusHelper = responseStatusHelper;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Method to get delegating user; checks quarantine access for delegation specified
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the user.
        /// </param>
        /// <param name="action">
        /// Human readable action string string for exceptions. Check delegation checks for this.
        /// </param>
        /// <param name="se">
        /// The permission to check for in delegation
        /// </param>
        /// <returns></returns>
        [Time]
        private User GetDelegatingUser(string identifier, string action, SellenorRFLSchemaElement se)
        {
            // The delegating user is looked up from the client-supplied identifier, and
            // CheckDelegation below is what ties that user to the caller.
            User delegatingUser = _delegationService.GetUser(identifier);
            User currentUser = _currentUserService.GetCurrentUser();
            // Opening one's own quarantine through the delegated routes is refused, so the user's
            // own quarantine is only reached through its non-delegated routes.
            if (delegatingUser.UniqueId == currentUser.UniqueId)
            {
                throw new ExceptionBadRequest("Cannot see own quarantine as delegated");
            }

            // Checks that the current user holds the delegation permission named by se on the
            // delegating user; action is only the text used in the refusal message.
            _delegationService.CheckDelegation<DelegationUser>(
                null, currentUser, delegatingUser, action, false, se
            );
            return delegatingUser;
        }
        #endregion

        #region endpoint methods
        [CacheConfigLoad]
        [WCActionAuthorize("GetDelegations", PermissionClass, Permission = PermissionView)]
        [Route("users")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access absentees for onetime absences [Perm_UserQuarantine:View]")]
        public async Task<SellenorList<ObjAccess.Poco.DirectoryUser4UserDelegation>> GetDelegations()
        {
            SellenorList<ObjAccess.Poco.DirectoryUser4UserDelegation> result = await _delegationService.GetDelegations<ObjAccess.Poco.DirectoryUser4UserDelegation, DelegationUser>();
            // The delegation list is protected with _dataProtector before it leaves the server; a
            // null result is passed through unchanged.
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// Returns a list of quarantine locations which contain the messages of a given user.
        ///
        /// This function is called by the client
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the user.
        /// </param>
        /// <returns>
        /// A list of quarantine locations.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("ListLocations", PermissionClass, Permission = PermissionView)]
        [Route("{identifier}/list")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list quarantines for user [Perm_UserQuarantine:View + ObjAccess.DelegationUser.ViewQuarantine]")]
        public QuarantineIdentifierList ListLocations([FromUri] string identifier)
        {
            // Only ViewQuarantine is needed to list locations, the same right the read-only
            // endpoints below require.
            User delegatingUser = GetDelegatingUser(identifier, "list locations", MemberSchema.ViewQuarantine);
            var list = new List<QuarantineIdentifier>();
            _userQuarantineService.Value.FillQuarantineIds(delegatingUser, list);
            return new QuarantineIdentifierList(list);
        }

        /// <summary>
        /// Returns filtered quarantine items.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the user.
        /// </param>
        /// <param name="param">
        /// Request Body including parameters.
        /// </param>
        /// <returns>
        /// Filtered quarantine items as list of <see cref="IContentItem"/>
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("ListItemsFiltered", PermissionClass, Permission = PermissionView)]
        [Route("{identifier}/items")]
        [HttpPost]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list quarantine items for user [Perm_UserQuarantine:View + ObjAccess.DelegationUser.ViewQuarantine]")]
        public ContentItemList ListItemsFiltered([FromUri] string identifier, [FromBody] RequestQuarByFilter param)
        {
            User delegatingUser = GetDelegatingUser(identifier, "list items", MemberSchema.ViewQuarantine);
            // The request body is turned into a ClientFilter here, and the filtering happens in
            // the service for the delegating user's items.
            ContentItemList items = _userQuarantineService.Value.GetFilteredItems(delegatingUser, ClientFilter.Create(param));
            _logger.LogDebug("{QuarantineEntriesCount} items found.", items.ItemCount);
            return items;
        }

        /// <summary>
        /// Delete the specified quarantine items.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the user.
        /// </param>
        /// <param name="param">
        /// Request Body including parameters.
        /// </param>
        /// <returns>
        /// A list with information on whether delete was successful.
        /// </returns>
        [WCActionAuthorize("DeleteItems", PermissionClass, Permission = PermissionView)]
        [Route("{identifier}/delete")]
        [HttpPost]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete user quarantine items [Perm_UserQuarantine:PermissionView + ObjAccess.DelegationUser.DeleteForDelegateQuarantine]")]
        public IActionResult DeleteItems([FromUri] string identifier, RequestQuarByIds param)
        {
            // Deleting needs DeleteForDelegateQuarantine rather than ViewQuarantine, even though
            // the action attribute above only asks for the View permission.
            User delegatingUser = GetDelegatingUser(identifier, "delete items", MemberSchema.DeleteForDelegateQuarantine);
            // Items are looked up in both directions; IDs that do not belong to the delegating
            // user are not returned, so the delete cannot reach them.
            var qItems = _userQuarantineService.Value.GetQuarantineItems(delegatingUser, param.ItemIds, DirectionOption.All);

            // When none of the requested IDs resolve, nothing is deleted and every requested ID is
            // reported as failed with status 400.
            if (qItems == null || qItems.Count == 0)
            {
                _responseStatusHelper.SendErrorCode(HttpStatusCode.BadRequest, "Could not find ANY requested ID. Nothing done.");
                return ActionResult.Failed(param.ItemIds);
            }
            _logger.LogDebug("{QuarantineEntriesCount} items found.", qItems.Count);

            var il = new ItemIdentifier.List(qItems);
            // Deletion runs Strict for the resolved items only; the returned count can be lower
            // than il when some items fail.
            int deleted = _userQuarantineService.Value.DeleteItems(delegatingUser, il, ActionProcessors.ProcessingBehaviour.ProcessSync, out var result, DirectionOption.Inbox);

            string msg = $"{deleted} items deleted from user quarantine index database.";
            // The status is the result's (207 when some items failed, 400 when all did), and the
            // count is carried in the message.
            _responseStatusHelper.SendErrorCode(result.StatusCode, msg);
            _logger.LogDebug("{QuarantineItemsDeleted} items deleted from user quarantine index database.", deleted);

            // The result lists the items deleted and those that failed.
            return result;
        }

        /// <summary>
        /// Returns the detail information of the quarantine item.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the user.
        /// </param>
        /// <param name="itemId">
        /// The id of the requested quarantine item
        /// </param>
        /// <returns>
        /// A <see cref="ItemDetails"/> object that includes the detail information of the requested quarantine item and an error code.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetDetails", PermissionClass, Permission = PermissionView)]
        [Route("{identifier}/details")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to details of quarantine item [Perm_UserQuarantine:View + ObjAccess.DelegationUser.ViewQuarantine]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public ItemDetails GetDetails([FromUri] string identifier, string itemId)
        {
            User delegatingUser = GetDelegatingUser(identifier, "item details", MemberSchema.ViewQuarantine);
            var qItem = _userQuarantineService.Value.GetItem(delegatingUser, itemId);
            _logger.LogDebug(qItem != null ? "Item found." : "Item not found.");
            // qItem may be null here; the action processor's GetDetails gets the null and produces
            // the response for a missing item.
            return _userQuarantineService.Value.CreateActionProcessor(delegatingUser.Username).GetDetails(qItem);
        }

        /// <summary>
        /// Returns the attachment list of the quarantine item.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the user.
        /// </param>
        /// <param name="itemId">
        /// The id of the requested quarantine item
        /// </param>
        /// <returns>
        /// A <see cref="AttachmentList"/> object that includes the attachment list of the requested quarantine item and an error code.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAttachmentList", PermissionClass, Permission = PermissionView)]
        [Route("{identifier}/attachmentlist")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list attachments of quarantine item [Perm_UserQuarantine:View + ObjAccess.DelegationUser.ViewQuarantine]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public AttachmentList GetAttachmentList([FromUri] string identifier, string itemId)
        {
            User delegatingUser = GetDelegatingUser(identifier, "get attachment list", MemberSchema.ViewQuarantine);
            var qItem = _userQuarantineService.Value.GetItem(delegatingUser, itemId);
            _logger.LogDebug(qItem != null ? "Item found." : "Item not found.");
            // Same pattern as GetDetails: a null item is passed on to the action processor
            // unchanged.
            return _userQuarantineService.Value.CreateActionProcessor(delegatingUser.Username).GetAttachmentList(qItem);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetAttachment", PermissionClass, Permission = PermissionDownloadAttachment)]
        [Route("{identifier}/attachment")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download attachment of quarantine item [Perm_UserQuarantine:DownloadAttachment + ObjAccess.DelegationUser.ViewQuarantine]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item or attachment with given ID was not found")]
        public HttpResponseMessage GetAttachment([FromUri] string identifier, string itemId, string attachmentId, string attachmentName)
        {
            // Downloading needs the DownloadAttachment permission class setting, but the
            // delegation right checked is still ViewQuarantine.
            User delegatingUser = GetDelegatingUser(identifier, "get attachment", MemberSchema.ViewQuarantine);
            var qItem = _userQuarantineService.Value.GetItem(delegatingUser, itemId);
            _logger.LogDebug(qItem != null ? "Item found." : "Item not found.");
            byte[] blob = _userQuarantineService.Value.CreateActionProcessor(delegatingUser.Username).GetAttachment(qItem, attachmentId);
            // attachmentName comes from the query and sets the file name and, through
            // _mimeTypeResolver, the content type; Attachment makes the browser save the file.
            return ResponseHelper.RespondBinaryData(blob, attachmentName, _mimeTypeResolver, ContentDisposition.Attachment);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetAttachment", PermissionClass, Permission = PermissionPreviewAttachment)]
        [Route("{identifier}/attachment/preview")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download attachment of quarantine item [Perm_UserQuarantine:PreviewAttachment + ObjAccess.DelegationUser.ViewQuarantine]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item or attachment with given ID was not found")]
        public HttpResponseMessage GetAttachmentPreview([FromUri] string identifier, string itemId, string attachmentId, string attachmentName)
        {
            // Same retrieval as GetAttachment; only the action permission and the Inline
            // disposition differ, so the browser may render the file instead of saving it.
            User delegatingUser = GetDelegatingUser(identifier, "get attachment", MemberSchema.ViewQuarantine);
            var qItem = _userQuarantineService.Value.GetItem(delegatingUser, itemId);
            _logger.LogDebug(qItem != null ? "Item found." : "Item not found.");
            byte[] blob = _userQuarantineService.Value.CreateActionProcessor(delegatingUser.Username).GetAttachment(qItem, attachmentId);
            return ResponseHelper.RespondBinaryData(blob, attachmentName, _mimeTypeResolver, ContentDisposition.Inline);
        }

        /// <summary>
        /// Resend the specified quarantine items to the current user.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the user.
        /// </param>
        /// <param name="param">
        /// Request Body including parameters.
        /// </param>
        /// <returns>
        /// A <see cref="ActionResult"/> object that includes the result whether the action performed successful.
        /// </returns>
        [WCActionAuthorize("ResendToMe", PermissionClass, Permission = PermissionView)]
        [Route("{identifier}/resendtome")]
        [HttpPost]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to resend quarantine items [Perm_UserQuarantine:View + ObjAccess.DelegationUser.RequestQuarantine]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public ActionResult ResendItemsToMe([FromUri] string identifier, RequestQuarByIds param)
        {
            // Needs RequestQuarantine. Items go to the current user's mailbox, not to the owner's.
            User delegatingUser = GetDelegatingUser(identifier, "resend to me", MemberSchema.RequestQuarantine);
            var qItems = _userQuarantineService.Value.GetQuarantineItems(delegatingUser, param.ItemIds, DirectionOption.All);
            if (qItems == null || qItems.Count == 0)
            {
                // With no matching items the endpoint returns null, so no status text is set and
                // nothing is updated.
                return null;
            }

            _logger.LogDebug("{QuarantineItemsCount} item(s) found.", qItems.Count);

            User currentUser = _currentUserService.GetCurrentUser();
            // The processor runs under the current user's name because that user is the recipient
            // of the resend.
            var aProc = _userQuarantineService.Value.CreateActionProcessor(currentUser.Username);
            ActionResult result = aProc.ResendItemsToMe(qItems, currentUser.Email, QuarantineType.UserQuanrantine, ActionProcessors.ProcessingBehaviour.ProcessSync);

            // Only successfully resent items are marked as updated in the delegating user's index,
            // since the items belong to that user.
            _userQuarantineService.Value.UpdateItems(delegatingUser, result.SuccessIds, SellenorDateTime.Now);

            // The processor's own status code and description are passed through, so a partial
            // failure is reported in the response status.
            _responseStatusHelper.SendErrorCode(result.StatusCode, result.StatusDescription);
            _logger.LogDebug("{ResendSuccessCount} items resent to me. {ResendFailedCount} items failed.", result.SuccessIds.Count, result.FailedIds.Count);

            return result;
        }

        /// <summary>
        /// Release the specified quarantine items.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the user.
        /// </param>
        /// <param name="param">
        /// Request Body including parameters.
        /// </param>
        /// <param name="encrypt">
        /// Should the token be encrypted on URL?
        ///
        /// Used for SMS release token.
        /// </param>
        /// <returns>
        /// A list with informations whether release was successful.
        /// </returns>
        [WCActionAuthorize("ReleaseItems", PermissionClass, Permission = PermissionView)]
        [Route("{identifier}/release")]
        [HttpPost]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to resend quarantine items [Perm_UserQuarantine:View + ObjAccess.DelegationUser.RequestQuarantine]")]
        public IActionResult ReleaseItems([FromUri] string identifier, RequestQuarByIds param, bool encrypt = false)
        {
            // Release requires ReleaseToDelegateQuarantine, not the RequestQuarantine named in the
            // Swagger text above.
            User delegatingUser = GetDelegatingUser(identifier, "release", MemberSchema.ReleaseToDelegateQuarantine);

            // Only Forward-direction items are looked up, so items from the other direction are
            // silently skipped and do not count as found.
            var qItems = _userQuarantineService.Value.GetQuarantineItems(delegatingUser, param.ItemIds, DirectionOption.Outbox);
            if (qItems == null || qItems.Count == 0)
            {
                return null;
            }

            _logger.LogDebug("{QuarantineItemsCount} item(s) found.", qItems.Count);

            User currentUser = _currentUserService.GetCurrentUser();
            var aProc = _userQuarantineService.Value.CreateActionProcessor(currentUser.Username);
            // Passes -1 and true through to ReleaseItems; encrypt decides whether the release
            // token in the URL is encrypted.
            ActionResult result = aProc.ReleaseItems(qItems, -1, true, encrypt, QuarantineType.UserQuanrantine, ActionProcessors.ProcessingBehaviour.ProcessSync, DirectionOption.Outbox);
            // As with resend, only successful IDs are stamped with the current time.
            _userQuarantineService.Value.UpdateItems(delegatingUser, result.SuccessIds, SellenorDateTime.Now);
            _responseStatusHelper.SendErrorCode(result.StatusCode, result.StatusDescription);
            _logger.LogDebug("{ReleaseSuccessCount} items released. {ReleaseFailedCount} items failed.", result.SuccessIds.Count, result.FailedIds.Count);

            return result;
        }

        /// <summary>
        /// Resend the specified quarantine items to the user.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the user.
        /// </param>
        /// <param name="param">
        /// Request Body including parameters.
        /// </param>
        /// <returns>
        /// A <see cref="ActionResult"/> object that includes the result whether the action performed successful.
        /// </returns>
        [WCActionAuthorize("ResendToOwner", PermissionClass, Permission = PermissionView)]
        [Route("{identifier}/resendtoowner")]
        [HttpPost]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to resend quarantine items [Perm_UserQuarantine:View + ObjAccess.DelegationUser.ReleaseToDelegateQuarantine]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Quarantine item with given ID was not found")]
        public ActionResult ResendItemsToOwner([FromUri] string identifier, RequestQuarByIds param)
        {
            // Resending to the owner is gated by ReleaseToDelegateQuarantine, the same right as
            // release.
            User delegatingUser = GetDelegatingUser(identifier, "resend to owner", MemberSchema.ReleaseToDelegateQuarantine);
            var qItems = _userQuarantineService.Value.GetQuarantineItems(delegatingUser, param.ItemIds, DirectionOption.All);
            if (qItems == null || qItems.Count == 0)
            {
                return null;
            }

            _logger.LogDebug("{QuarantineItemsCount} item(s) found.", qItems.Count);

            User currentUser = _currentUserService.GetCurrentUser();
            var aProc = _userQuarantineService.Value.CreateActionProcessor(currentUser.Username);
            // The target address is the delegating user's email, while the processor still acts
            // under the current user's name.
            ActionResult result = aProc.ResendItemsToOwner(qItems, delegatingUser.Email, QuarantineType.UserQuanrantine, ActionProcessors.ProcessingBehaviour.ProcessSync);

            _userQuarantineService.Value.UpdateItems(delegatingUser, result.SuccessIds, SellenorDateTime.Now);

            _responseStatusHelper.SendErrorCode(result.StatusCode, result.StatusDescription);
            _logger.LogDebug("{ResendSuccessCount} items resent to owner. {ResendFailedCount} items failed.", result.SuccessIds.Count, result.FailedIds.Count);

            return result;
        }
        #endregion
    }
}
