/*
 * Exposes the signed-in user's sender whitelist and blacklist over HTTP, with endpoints to read,
 * add and remove entries. Each action resolves the current user and asks the factory for a
 * processor chosen by that user's email. The same email is passed again as the list owner. Read
 * actions return the processor's entries after passing them through the data protector, and the
 * plain string variants project only `RestrictedAddress`. The sender-based actions turn quarantine
 * item ids into sender addresses and return false when no items match. The address-based actions
 * forward the posted addresses unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using DBSchema.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using Swashbuckle.Swagger.Annotations;
using TC;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    ///     Controller handling black and white lists
    /// </summary>
    [WCAuthorizeTenant, RoutePrefix("api/tellavel/userdata.svc")]
    public class UserlistController : ApiController
    {
        /// <summary>
        /// Swagger tag shared by every action, so all twelve endpoints are grouped under one
        /// heading.
        /// </summary>
        private const string SwaggerDisplayName = "Black and white list";
        /// <summary>
        /// Permission class checked by every action; the four read actions require `View` and the
        /// eight changing actions require `Edit`.
        /// </summary>
        private const string PermissionClass = "Perm_UserLists";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";

        /// <summary>
        /// Supplies the current user, whose `Email` both selects the processor and names the list
        /// owner in every call below.
        /// </summary>
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Asked afresh in each action for the processor matching the user's email; no processor is
        /// cached on the controller.
        /// </summary>
        private readonly IUserlistProcessorsFactory _processorsFactory;
        /// <summary>
        /// Lazy, so the quarantine service is created only when a sender-based action reads
        /// `.Value`; the read and address-based actions never create it.
        /// </summary>
        private readonly Lazy<IUserQuarantineService> _userQuarantineService;
        /// <summary>
        /// Applied through `Protect` to the collections returned by the two `...Objects` read
        /// actions.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        public UserlistController(
            ICurrentUserService currentUserService,
            IUserlistProcessorsFactory processorsFactory,
            Lazy<IUserQuarantineService> userQuarantineService,
            IDataProtector dataProtector)
        {
            _currentUserService = currentUserService;
            _processorsFactory = processorsFactory;
            _userQuarantineService = userQuarantineService;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// Builds one ";"-separated string of distinct senders from quarantine items. `Mail` takes
        /// each item's `Sender`, `Smtp` takes `MailSender`, and `Both` merges the two sets. For
        /// example, two items with `Sender` a@x and a@x and `MailSender` b@y give "a@x" for `Mail`,
        /// "b@y" for `Smtp`, and both addresses for `Both`. Set order is not guaranteed, so the
        /// joined order may vary. An empty collection gives an empty string, but every caller
        /// returns early before that can happen.
        /// </summary>
        internal static string ExtractSenders(ICollection<QuarantineItem> items, SenderType senderType)
        {
            switch (senderType)
            {
                case SenderType.Mail:
                    return string.Join(";", items.Select(i => i.Sender).ToHashSet());
                case SenderType.Smtp:
                    return string.Join(";", items.Select(i => i.MailSender).ToHashSet());
                case SenderType.Both:
                    var senders = items.Select(i => i.Sender).ToHashSet();
                    senders.UnionWith(items.Select(i => i.MailSender).ToHashSet());
                    return string.Join(";", senders);
                default:
                    // An enum value outside the three cases throws, so the calling action fails
                    // with an error instead of returning false.
                    throw new ArgumentOutOfRangeException(nameof(senderType), senderType, null);
            }
        }

        /// <summary>
        ///     Gets the all whitelist.
        /// </summary>
        /// <returns>all white list</returns>
        [WCActionAuthorize("GetWhitelist", PermissionClass, Permission = PermissionView)]
        [Route("whitelist")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access whitelist [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public IEnumerable<string> GetWhitelist()
        {
            // Calls `GetWhitelistObjects` as an ordinary method, so the addresses come from
            // entries already passed through `Protect`. A null list becomes an empty sequence
            // rather than a null response.
            return GetWhitelistObjects()?.Select(o => o.RestrictedAddress) ?? Enumerable.Empty<string>();
        }

        /// <summary>
        ///     Gets the whitelist objects.
        /// </summary>
        /// <returns>white lists</returns>
        [WCActionAuthorize("GetWhitelistObjects", PermissionClass, Permission = PermissionView)]
        [Route("whitelist/obj")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access whitelist [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public ICollection<Userlist> GetWhitelistObjects()
        {
            var user = _currentUserService.GetCurrentUser();
            // The processor's whitelist for this user; it may be null, which the next line allows
            // for.
            var whitelist = _processorsFactory.GetUserlistProcessor(user.Email).GetWhitelist(user.Email);
            // `Protect` runs on the collection before it is returned, and a null list skips it and
            // is returned as null.
            whitelist?.Protect(_dataProtector);
            return whitelist;
        }

        /// <summary>
        ///     Add senders to whitelist.
        /// </summary>
        /// <param name="param">Quarantine mail entries</param>
        /// <param name="senderType">
        ///     Sender type
        /// </param>
        /// <returns></returns>
        [WCActionAuthorize("AddSenderToWhitelist", PermissionClass, Permission = PermissionEdit)]
        [Route("whitelist/addsender")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access whitelist [" + PermissionClass + ":" + PermissionEdit + "]")]
        public bool AddSenderToWhitelist([FromBody] RequestQuarByIds param, [FromUri(Name = "sender_type")] SenderType senderType)
        {
            var user = _currentUserService.GetCurrentUser();
            // Only items with the posted ids in this user's inbox direction are fetched, so ids
            // belonging to other users or directions yield nothing.
            var items = _userQuarantineService.Value.GetQuarantineItems(user, param.ItemIds, DirectionOption.Inbox);
            // Returning false here keeps the processor from being called with an empty sender
            // string.
            if (items == null || items.Count == 0)
            {
                return false;
            }

            var processor = _processorsFactory.GetUserlistProcessor(user.Email);
            // All extracted senders go to the processor as a single joined string, not one call
            // per address.
            processor.AddToWhitelist(user.Email, ExtractSenders(items, senderType));

            return true;
        }

        /// <summary>
        ///     Remove sender from whitelist.
        /// </summary>
        /// <param name="param">Quarantine mail entries</param>
        /// <param name="senderType">
        ///     Sender type
        /// </param>
        /// <returns></returns>
        [WCActionAuthorize("RemoveSenderFromWhitelist", PermissionClass, Permission = PermissionEdit)]
        [Route("whitelist/removesender")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access whitelist [" + PermissionClass + ":" + PermissionEdit + "]")]
        public bool RemoveSenderFromWhitelist([FromBody] RequestQuarByIds param, [FromUri(Name = "sender_type")] SenderType senderType)
        {
            var user = _currentUserService.GetCurrentUser();
            // Same lookup as in `AddSenderToWhitelist`, again restricted to the current user's
            // inbox.
            var items = _userQuarantineService.Value.GetQuarantineItems(user, param.ItemIds, DirectionOption.Inbox);
            if (items == null || items.Count == 0)
            {
                // No matching items means nothing to remove, and the caller sees false.
                return false;
            }

            var processor = _processorsFactory.GetUserlistProcessor(user.Email);
            // The joined sender string from `ExtractSenders` is removed in one processor call.
            processor.RemoveFromWhitelist(user.Email, ExtractSenders(items, senderType));

            return true;
        }

        /// <summary>
        ///     Add sender to whitelist
        /// </summary>
        /// <param name="param">the form  of item</param>
        /// <returns>whether AddToWhitelist succeed</returns>
        [WCActionAuthorize("AddToWhitelist", PermissionClass, Permission = PermissionEdit)]
        [Route("whitelist/add")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access whitelist [" + PermissionClass + ":" + PermissionEdit + "]")]
        public bool AddToWhitelist(UserListAddresses param)
        {
            var user = _currentUserService.GetCurrentUser();
            var processor = _processorsFactory.GetUserlistProcessor(user.Email);
            // The posted `Addresses` are passed as received, with no check or splitting in the
            // controller.
            processor.AddToWhitelist(user.Email, param.Addresses);

            // True only says the processor call returned without throwing; it does not report what
            // the processor changed.
            return true;
        }

        /// <summary>
        ///     Remove sender from whitelist
        /// </summary>
        /// <param name="param">the form  of item</param>
        /// <returns>whether RemoveFromWhitelist succeed</returns>
        [WCActionAuthorize("RemoveFromWhitelist", PermissionClass, Permission = PermissionEdit)]
        [Route("whitelist/remove")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access whitelist [" + PermissionClass + ":" + PermissionEdit + "]")]
        public bool RemoveFromWhitelist(UserListAddresses param)
        {
            var user = _currentUserService.GetCurrentUser();
            var processor = _processorsFactory.GetUserlistProcessor(user.Email);
            // The posted addresses go unchanged to the processor for removal from this user's
            // whitelist.
            processor.RemoveFromWhitelist(user.Email, param.Addresses);

            // As with the add action, true only means no exception was raised.
            return true;
        }

        /// <summary>
        ///     Gets the all blacklist.
        /// </summary>
        /// <returns>all black list</returns>
        [WCActionAuthorize("GetBlacklist", PermissionClass, Permission = PermissionView)]
        [Route("blacklist")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access blacklist [" + PermissionClass + ":" + PermissionView + "]")]
        public IEnumerable<string> GetBlacklist()
        {
            // Calls `GetBlacklistObjects` directly, so the projected addresses come from protected
            // entries and a null list becomes empty.
            return GetBlacklistObjects()?.Select(o => o.RestrictedAddress) ?? Enumerable.Empty<string>();
        }

        /// <summary>
        ///     Gets the blacklist objects.
        /// </summary>
        /// <returns>black lists</returns>
        [WCActionAuthorize("GetBlacklistObjects", PermissionClass, Permission = PermissionView)]
        [Route("blacklist/obj")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access blacklist [" + PermissionClass + ":" + PermissionView + "]")]
        public ICollection<Userlist> GetBlacklistObjects()
        {
            var user = _currentUserService.GetCurrentUser();
            // The processor is chosen by the same email that identifies whose blacklist is read.
            var blacklist = _processorsFactory.GetUserlistProcessor(user.Email).GetBlacklist(user.Email);
            // Protected before return, as with the whitelist; a null result skips `Protect` and is
            // returned unchanged.
            blacklist?.Protect(_dataProtector);
            return blacklist;
        }

        /// <summary>
        ///     Add senders to blacklist.
        /// </summary>
        /// <param name="param">Quarantine mail entries</param>
        /// <param name="senderType">
        ///     Sender type
        /// </param>
        /// <returns></returns>
        [WCActionAuthorize("AddSenderToBlacklist", PermissionClass, Permission = PermissionEdit)]
        [Route("blacklist/addsender")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access blacklist [" + PermissionClass + ":" + PermissionEdit + "]")]
        public bool AddSenderToBlacklist([FromBody] RequestQuarByIds param, [FromUri(Name = "sender_type")] SenderType senderType)
        {
            var user = _currentUserService.GetCurrentUser();
            // Quarantine items are fetched only for the current user and the inbox direction,
            // matching the whitelist sender actions.
            var items = _userQuarantineService.Value.GetQuarantineItems(user, param.ItemIds, DirectionOption.Inbox);
            if (items == null || items.Count == 0)
            {
                // False signals that no posted id matched, and the blacklist is left untouched.
                return false;
            }

            var processor = _processorsFactory.GetUserlistProcessor(user.Email);
            // Senders picked by `senderType` are added to the blacklist as one ";"-joined string.
            processor.AddToBlacklist(user.Email, ExtractSenders(items, senderType));

            return true;
        }

        /// <summary>
        ///     Remove sender from blacklist.
        /// </summary>
        /// <param name="param">Quarantine mail entries</param>
        /// <param name="senderType">
        ///     Sender type
        /// </param>
        /// <returns></returns>
        [WCActionAuthorize("RemoveSenderFromBlacklist", PermissionClass, Permission = PermissionEdit)]
        [Route("blacklist/removesender")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access blacklist [" + PermissionClass + ":" + PermissionEdit + "]")]
        public bool RemoveSenderFromBlacklist([FromBody] RequestQuarByIds param, [FromUri(Name = "sender_type")] SenderType senderType)
        {
            var user = _currentUserService.GetCurrentUser();
            // Identical lookup to the other sender actions, so the same ids resolve to the same
            // items.
            var items = _userQuarantineService.Value.GetQuarantineItems(user, param.ItemIds, DirectionOption.Inbox);
            if (items == null || items.Count == 0)
            {
                // An empty or null result stops here before any processor is obtained.
                return false;
            }

            var processor = _processorsFactory.GetUserlistProcessor(user.Email);
            // Removal takes the same joined string shape that `AddSenderToBlacklist` sends.
            processor.RemoveFromBlacklist(user.Email, ExtractSenders(items, senderType));

            return true;
        }

        /// <summary>
        ///     Add sender to blacklist
        /// </summary>
        /// <param name="param">the form  of item</param>
        /// <returns>whether AddToBlacklist succeed</returns>
        [WCActionAuthorize("AddToBlacklist", PermissionClass, Permission = PermissionEdit)]
        [Route("blacklist/add")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access blacklist [" + PermissionClass + ":" + PermissionEdit + "]")]
        public bool AddToBlacklist(UserListAddresses param)
        {
            var user = _currentUserService.GetCurrentUser();
            var processor = _processorsFactory.GetUserlistProcessor(user.Email);
            // Addresses are forwarded exactly as posted, with the user's email as the list owner.
            processor.AddToBlacklist(user.Email, param.Addresses);

            return true;
        }

        /// <summary>
        ///     Remove sender from blacklist
        /// </summary>
        /// <param name="param">the form  of item</param>
        /// <returns>whether RemoveFromBlacklist succeed</returns>
        [WCActionAuthorize("RemoveFromBlacklist", PermissionClass, Permission = PermissionEdit)]
        [Route("blacklist/remove")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access blacklist [" + PermissionClass + ":" + PermissionEdit + "]")]
        public bool RemoveFromBlacklist(UserListAddresses param)
        {
            var user = _currentUserService.GetCurrentUser();
            var processor = _processorsFactory.GetUserlistProcessor(user.Email);
            // Removal mirrors `AddToBlacklist`, and true is returned once this call completes
            // without throwing.
            processor.RemoveFromBlacklist(user.Email, param.Addresses);

            return true;
        }
    }
}
