using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;
using DBSchema.Poco;
using TC;
using WebClient.Filters;
using WebClient.Filters.Auth;
using ObjAccess;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// Tenant authorization runs as a filter before any action. The per-user access check is done
    /// separately inside each action.
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/userdata.svc")]
    public class UserlistDelegateController : ApiController
    {
        /// <summary>
        /// Used as the Swagger tag on every action, so all these endpoints appear under one group.
        /// </summary>
        private const string SwaggerDisplayName = "Black and white list delegated";

        private readonly ICurrentUserService _currentUserService;
        private readonly IUserlistProcessorsFactory _processorsFactory;
        /// <summary>
        /// Wrapped in Lazy so the quarantine service is created only by the endpoints that look up
        /// quarantine items.
        /// </summary>
        private readonly Lazy<IUserQuarantineService> _userQuarantineService;
        private readonly IDelegationService _delegationService;
        private readonly IAccessService _accessService;
        private readonly IDataProtector _dataProtector;


        /// <summary>
        /// Default constructor when single user's requests are delegated
        /// </summary>
        /// <param name="currentUserService"></param>
        /// <param name="processorsFactory"></param>
        /// <param name="userQuarantineService"></param>
        /// <param name="delegationService"></param>
        /// <param name="accessService"></param>
        /// <param name="dataProtector"></param>
        public UserlistDelegateController(ICurrentUserService currentUserService,
                                     IUserlistProcessorsFactory processorsFactory,
                                     Lazy<IUserQuarantineService> userQuarantineService,
                                     IDelegationService delegationService,
                                     IAccessService accessService,
                                     IDataProtector dataProtector)
        {
            _currentUserService = currentUserService;
            _processorsFactory = processorsFactory;
            _userQuarantineService = userQuarantineService;
            _delegationService = delegationService;
            _accessService = accessService;
            _dataProtector = dataProtector;
        }


        #region WhiteLists

        /// <summary>
        /// Gets the white list of a user
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <returns>Collection of email addresses in this list</returns>
        [HttpGet]
        [CacheConfigLoad]
        [Route("{identifier}/whitelist")]
        [Route("delegated/{identifier}/whitelist")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access whitelist [Perm_UserLists:SeeForOthers OR DelegationUser:ViewUserlist]")]
        public IEnumerable<string> GetWhitelist([FromUri] string identifier)
        {
            // Built on GetWhitelistObjects, so the same access check and protection apply. Only
            // RestrictedAddress is kept from each entry.
            return GetWhitelistObjects(identifier)
                ?.Select(o => o.RestrictedAddress) ?? Enumerable.Empty<string>();
        }


        /// <summary>
        /// Gets the white list of a user
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <returns>Collection of pocos in this list</returns>
        [HttpGet]
        [CacheConfigLoad]
        [Route("{identifier}/whitelist/obj")]
        [Route("delegated/{identifier}/whitelist/obj")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access whitelist [Perm_UserLists:SeeForOthers OR DelegationUser:ViewUserlist]")]
        public ICollection<Userlist> GetWhitelistObjects([FromUri] string identifier)
        {
            // The action text and the ViewUserlist element are passed to the access check. The
            // read endpoints use ViewUserlist, while every endpoint that changes a list uses
            // EditUserlist.
            var user = GetDelegatingUser(identifier, "get whitelist", DelegationUser.MemberSchema.ViewUserlist);

            var result = _processorsFactory.GetUserlistProcessor(user.Email).GetWhitelist(user.Email);
            // The processor may return null, so Protect is applied only to a list that exists, and
            // null reaches the caller unchanged. The entries are protected with the data protector
            // before they leave the service, and the address-only endpoints project from these
            // protected objects.
            result?.Protect(_dataProtector);
            return result;
        }


        /// <summary>
        /// Add a sender of a quarantined item to the white list
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <param name="param"></param>
        /// <param name="senderType">Whether recipient(s) or sender of an item should be added</param>
        /// <returns></returns>
        [HttpPost]
        [Route("{identifier}/whitelist/addsender")]
        [Route("delegated/{identifier}/whitelist/addsender")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access whitelist [Perm_UserLists:SeeForOthers OR DelegationUser:EditUserlist]")]
        public bool AddSenderToWhitelist([FromUri] string identifier,
                                         [FromBody] RequestQuarByIds param,
                                         [FromUri(Name = "sender_type")] SenderType senderType)
        {
            var user = GetDelegatingUser(identifier, "add sender to whitelist", DelegationUser.MemberSchema.EditUserlist);

            // Items are looked up in the context of the resolved user, not the caller, so the IDs
            // are matched against that user's quarantine. The service is Lazy and is first created
            // here, so the read and the address-list endpoints never construct it.
            var items = _userQuarantineService.Value.GetQuarantineItems(user, param.ItemIds);
            // False means no matching quarantine items were found for the given IDs, and the list
            // is left unchanged. True only means the processor call returned without throwing.
            if (items == null || items.Count == 0)
                return false;

            // The processor is chosen by the target user's e-mail. The same address is the list
            // owner, and the user's UniqueId is passed alongside it. Senders are taken from the
            // items with the sender-extraction rule shared with UserlistController, so senderType
            // picks either the sender or the recipients of each item.
            _processorsFactory.GetUserlistProcessor(user.Email).AddToWhitelist(user.Email, UserlistController.ExtractSenders(items, senderType), user.UniqueId);

            return true;
        }

        /// <summary>
        /// Remove a sender of a quarantined item from the white list
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <param name="param"></param>
        /// <param name="senderType">Whether recipient(s) or sender of an item should be removed</param>
        /// <returns></returns>
        [HttpPost]
        [Route("{identifier}/whitelist/removesender")]
        [Route("delegated/{identifier}/whitelist/removesender")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access whitelist [Perm_UserLists:SeeForOthers OR DelegationUser:EditUserlist]")]
        public bool RemoveSenderFromWhitelist([FromUri] string identifier,
                                         [FromBody] RequestQuarByIds param,
                                         [FromUri(Name = "sender_type")] SenderType senderType)
        {
            var user = GetDelegatingUser(identifier, "remove sender from whitelist", DelegationUser.MemberSchema.EditUserlist);

            // Same lookup and empty-result rule as the add path. When nothing matches, nothing is
            // removed and false is returned.
            var items = _userQuarantineService.Value.GetQuarantineItems(user, param.ItemIds);
            if (items == null || items.Count == 0)
                return false;

            _processorsFactory.GetUserlistProcessor(user.Email).RemoveFromWhitelist(user.Email, UserlistController.ExtractSenders(items, senderType), user.UniqueId);

            return true;
        }


        /// <summary>
        /// Adds the list of specified addresses to the user's whitelist
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <param name="param"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("{identifier}/whitelist/add")]
        [Route("delegated/{identifier}/whitelist/add")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access whitelist [Perm_UserLists:SeeForOthers OR DelegationUser:EditUserlist]")]
        public bool AddToWhitelist([FromUri] string identifier, [FromBody] UserListAddresses param)
        {
            var user = GetDelegatingUser(identifier, "add to whitelist", DelegationUser.MemberSchema.EditUserlist);

            // Addresses are handed to the processor as sent, without a lookup against quarantine,
            // so this endpoint always returns true once the access check passes.
            _processorsFactory.GetUserlistProcessor(user.Email).AddToWhitelist(user.Email, param.Addresses, user.UniqueId);
            return true;
        }


        /// <summary>
        /// Removes the list of specified addresses to the user's whitelist
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <param name="param"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("{identifier}/whitelist/remove")]
        [Route("delegated/{identifier}/whitelist/remove")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access whitelist [Perm_UserLists:SeeForOthers OR DelegationUser:EditUserlist]")]
        public bool RemoveFromWhitelist([FromUri] string identifier, [FromBody] UserListAddresses param)
        {
            var user = GetDelegatingUser(identifier, "remove from whitelist", DelegationUser.MemberSchema.EditUserlist);

            // As with add, the body addresses go straight to the processor, and true is returned
            // whenever no exception occurs.
            _processorsFactory.GetUserlistProcessor(user.Email).RemoveFromWhitelist(user.Email, param.Addresses, user.UniqueId);
            return true;
        }

        #endregion

        #region BlackLists

        /// <summary>
        /// Gets the black list of a user
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <returns>Collection of email ids in this list</returns>
        [HttpGet]
        [CacheConfigLoad]
        [Route("{identifier}/blacklist")]
        [Route("delegated/{identifier}/blacklist")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access blacklist [Perm_UserLists:SeeForOthers OR DelegationUser:ViewUserlist]")]
        public IEnumerable<string> GetBlacklist([FromUri] string identifier)
        {
            // Built on GetBlacklistObjects, so the access check and protection are shared, and
            // only RestrictedAddress is returned.
            return GetBlacklistObjects(identifier)?.Select(o => o.RestrictedAddress) ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// Gets the black list of a user
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <returns>Collection of pocos ids in this list</returns>
        [HttpGet]
        [CacheConfigLoad]
        [Route("{identifier}/blacklist/obj")]
        [Route("delegated/{identifier}/blacklist/obj")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access blacklist [Perm_UserLists:SeeForOthers OR DelegationUser:ViewUserlist]")]
        public ICollection<Userlist> GetBlacklistObjects([FromUri] string identifier)
        {
            var user = GetDelegatingUser(identifier, "get blacklist", DelegationUser.MemberSchema.ViewUserlist);
            // The processor is selected per target e-mail, as for the whitelist.
            var result = _processorsFactory.GetUserlistProcessor(user.Email).GetBlacklist(user.Email);
            // A null list is passed through unchanged; a non-null list is protected before it is
            // returned.
            result?.Protect(_dataProtector);
            return result;
        }


        /// <summary>
        /// Add Senders of quarantined items to the black list
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <param name="param"></param>
        /// <param name="senderType">Whether recipient(s) or sender of an item should be added</param>
        /// <returns></returns>
        [HttpPost]
        [Route("{identifier}/blacklist/addsender")]
        [Route("delegated/{identifier}/blacklist/addsender")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access blacklist [Perm_UserLists:SeeForOthers OR DelegationUser:EditUserlist]")]
        public bool AddSenderToBlacklist([FromUri] string identifier,
                                         [FromBody] RequestQuarByIds param,
                                         [FromUri(Name = "sender_type")] SenderType senderType)
        {
            var user = GetDelegatingUser(identifier, "add sender to blacklist", DelegationUser.MemberSchema.EditUserlist);

            // Items are resolved for the target user, as for the whitelist.
            var items = _userQuarantineService.Value.GetQuarantineItems(user, param.ItemIds);
            // An empty or null result returns false without touching the blacklist.
            if (items == null || items.Count == 0)
                return false;

            _processorsFactory.GetUserlistProcessor(user.Email).AddToBlacklist(user.Email, UserlistController.ExtractSenders(items, senderType), user.UniqueId);

            return true;
        }

        /// <summary>
        /// Remove Senders of quarantined items from the black list
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <param name="param"></param>
        /// <param name="senderType">Whether recipient(s) or sender of an item should be removed</param>
        /// <returns></returns>
        [HttpPost]
        [Route("{identifier}/blacklist/removesender")]
        [Route("delegated/{identifier}/blacklist/removesender")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access blacklist [Perm_UserLists:SeeForOthers OR DelegationUser:EditUserlist]")]
        public bool RemoveSenderFromBlacklist([FromUri] string identifier,
                                         [FromBody] RequestQuarByIds param,
                                         [FromUri(Name = "sender_type")] SenderType senderType)
        {
            var user = GetDelegatingUser(identifier, "remove sender from blacklist", DelegationUser.MemberSchema.EditUserlist);

            // With no matching items, nothing is removed and false is returned.
            var items = _userQuarantineService.Value.GetQuarantineItems(user, param.ItemIds);
            if (items == null || items.Count == 0)
                return false;

            _processorsFactory.GetUserlistProcessor(user.Email).RemoveFromBlacklist(user.Email, UserlistController.ExtractSenders(items, senderType), user.UniqueId);

            return true;
        }


        /// <summary>
        /// Adds the list of specified addresses to the user's blacklist
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <param name="param"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("{identifier}/blacklist/add")]
        [Route("delegated/{identifier}/blacklist/add")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access blacklist [Perm_UserLists:SeeForOthers OR DelegationUser:EditUserlist]")]
        public bool AddToBlacklist([FromUri] string identifier, [FromBody] UserListAddresses param)
        {
            var user = GetDelegatingUser(identifier, "add to blacklist", DelegationUser.MemberSchema.EditUserlist);

            // The body addresses are used directly, and the result is true whenever the call
            // completes.
            _processorsFactory.GetUserlistProcessor(user.Email).AddToBlacklist(user.Email, param.Addresses, user.UniqueId);
            return true;
        }


        /// <summary>
        /// Removes the list of specified addresses to the user's blacklist
        /// </summary>
        /// <param name="identifier">A uniqueid, email address or legacy login</param>
        /// <param name="param"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("{identifier}/blacklist/remove")]
        [Route("delegated/{identifier}/blacklist/remove")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
                         "Not allowed to access blacklist [Perm_UserLists:SeeForOthers OR DelegationUser:EditUserlist]")]
        public bool RemoveFromBlacklist([FromUri] string identifier, [FromBody] UserListAddresses param)
        {
            var user = GetDelegatingUser(identifier, "remove from blacklist", DelegationUser.MemberSchema.EditUserlist);

            // The body addresses are used directly, and the result is true whenever the call
            // completes.
            _processorsFactory.GetUserlistProcessor(user.Email).RemoveFromBlacklist(user.Email, param.Addresses, user.UniqueId);
            return true;
        }

        #endregion

        #region Private stuff

        /// <summary>
        /// Resolves the user named by the identifier and returns it only when the caller may act on
        /// that user's lists. Access is granted in this order: a class access of Allowed on
        /// Perm_UserLists.SeeForOthers, then the caller being that same user, then a delegation
        /// check for the schema element passed in. Every public action calls this first, so nothing
        /// reads or writes a list before the check has passed.
        /// </summary>
        private User GetDelegatingUser(string identifier, string action, SellenorRFLSchemaElement se)
        {
            // Get the user whose data is to be fetched
            var delegatingUser = _delegationService.GetUser(identifier);

            // Get current user
            var currentUser = _currentUserService.GetCurrentUser();

            // Check if current user has administrative privileges
            // to see for other users
            string memberAccess;
            // The out parameter must be declared before this call; only the returned class access
            // decides the outcome below.
            var classAccess = _accessService.GetAccessByPermissionSchema(currentUser,
                                                                        Perm_UserLists.ClassSchema,
                                                                        Perm_UserLists.MemberSchema.SeeForOthers,
                                                                        out memberAccess);

            // Only Allowed counts as admin access here. Any other class access falls through to
            // the self and delegation checks, and the member access from the out parameter is not
            // consulted.
            if (classAccess == ObjAccess.Root.Access.Allowed)
            {
                // Administrator permission automatically grant
                // access for any user
                return delegatingUser;
            }

            // Users are compared by UniqueId, not by the raw identifier. A caller who passes their
            // own e-mail address or legacy login still matches here and needs no delegation.
            if (delegatingUser.UniqueId == currentUser.UniqueId)
            {
                // Both are same users
                return delegatingUser;
            }


            // Fails when not authorized
            _delegationService.CheckDelegation<DelegationUser>(null, currentUser, delegatingUser, action, false, se);
            // Reached only when CheckDelegation returns normally. Its failure is signalled by the
            // call itself, not by a return value, so the result of the call is not tested.
            return delegatingUser;
        }

        #endregion
    }
}
