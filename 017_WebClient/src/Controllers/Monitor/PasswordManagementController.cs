/*
 * Exposes a Web API for listing password managers and for reading, sending, deleting, creating and
 * updating their password entries. Each entry action builds a database selector from the request
 * or from the given identifier. Unless the current user holds the SeeForOthers right, it narrows
 * that selector to entries where one of the user's own addresses is the sender or a recipient. It
 * then hands the selector to a processor obtained from the injected factory for the requested
 * manager id. Write actions validate body fields and address format first, then check rights, then
 * delegate. Manager and entry results pass through the data protector before they are returned;
 * each processor lookup opens its own read-only context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;
using Exceptions = MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace WebClient.Controllers.Monitor
{
    using Exceptions = MelvoRa.Msx.Frontend.Webclient.Exceptions;
    /// <summary>
    /// The tenant attribute on the class wraps every action, and each action adds its own
    /// WCActionAuthorize permission check on top of it.
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/admindata.svc/pwdmgmt")]
    public class PasswordManagementController : ApiController
    {
        /// <summary>
        /// These must stay const because they are used inside attribute arguments and string
        /// concatenations in Swagger messages, and C# accepts only constant expressions there.
        /// </summary>
        private const string OperationName = "Password management";
        /// <summary>
        /// Together with one of the member names below, this names the permission that each
        /// action's WCActionAuthorize attribute requires before the body runs.
        /// </summary>
        private const string PermissionClass = "Perm_PasswordManagement";
        private const string PermissionView = "View";
        private const string PermissionManuallySet = "ManuallySet";
        private const string PermissionInvalidate = "Invalidate";
        private const string PermissionSeeForOthers = "SeeForOthers";

        /// <summary>
        /// All dependencies are injected once through the constructor and only read afterwards; no
        /// per-request state is kept in fields.
        /// </summary>
        private readonly ICurrentUserService _currentUserService;
        private readonly IPermissionsService _permissionsService;
        private readonly ITransactionFactory _transactionFactory;
        private readonly IControllerServicesAccessChecker _controllerServicesAccessChecker;
        /// <summary>
        /// Yields the per-manager processor that does the actual loading, sending, deleting and
        /// writing of password entries; see GetPasswordManagerProcessor.
        /// </summary>
        private readonly MelvoRa.Msx.Frontend.Webclient.PasswordManagers.IPasswordManagerProcessorFactory _passwordManagerProcessorFactory;
        /// <summary>
        /// Applied through Protect to manager and entry pocos just before they leave the
        /// controller.
        /// </summary>
        private readonly MelvoRa.Gemini.Poco.IDataProtector _dataProtector;

        /// <summary>
        /// Stores the injected services as they are given; no argument is checked here.
        /// </summary>
        public PasswordManagementController(ICurrentUserService currentUserService, IPermissionsService permissionsService, ITransactionFactory transactionFactory, IControllerServicesAccessChecker controllerServicesAccessChecker, MelvoRa.Msx.Frontend.Webclient.PasswordManagers.IPasswordManagerProcessorFactory passwordManagerProcessorFactory, MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            _currentUserService = currentUserService;
            _permissionsService = permissionsService;
            _transactionFactory = transactionFactory;
            _controllerServicesAccessChecker = controllerServicesAccessChecker;
            _passwordManagerProcessorFactory = passwordManagerProcessorFactory;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// Returns all password managers
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetManagers", PermissionClass, Permission = PermissionView)]
        [Route("managers")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list password managers [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<OBDALIA.Poco.PwdMgmt> GetManagers()
        {
            // A null id makes GetPasswordManagers load every manager and then keep only those the
            // user may view.
            return GetPasswordManagers(null);
        }

        /// <summary>
        /// Returns a password manager by id
        /// 
        /// Will never return secret data fields
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetManagerById", PermissionClass, Permission = PermissionView)]
        [Route("manager_by_id")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get password manager [" + PermissionClass + ":" + PermissionView + "]")]
        public OBDALIA.Poco.PwdMgmt GetManagerById(string id)
        {
            // GetPasswordManagers drops managers that fail ViewAllowed, so a manager the user may
            // not view also ends up here as not found. A non-numeric id makes Convert.ToInt64
            // inside it throw before this check is reached.
            var list = GetPasswordManagers(id);
            if (list.Count <= 0)
            {
                throw new Exceptions.ExceptionNotFound("Password manager with id " + id + " was not found.");
            }
            // A by-id load yields at most one manager, so the first entity is the only one.
            return list.Entities[0];
        }

        /// <summary>
        /// Returns a filtered list
        /// 
        /// Will never return secret data fields
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("ListByFilter", PermissionClass, Permission = PermissionView)]
        [Route("list")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list password manager entries [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<TC.Poco.PasswordEntry> ListByFilter([FromBody] RequestPwdMgmtByFilter filter)
        {
            SellenorDBSelector sel = filter.GetSelector();
            // Keeps only entries whose email identifier is non-empty. The three other list actions
            // select the opposite set, empty identifier, and split it further by flags.
            sel.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.EMailIdentifier, string.Empty, SellenorDBFilter.Compare.NE));

            var currentUser = _currentUserService.GetCurrentUser();
            // This runtime check runs in addition to the View permission on the attribute. A user
            // without SeeForOthers gets the selector rewritten so only entries tied to their own
            // addresses remain.
            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                sel = LimitForCurrentUser(currentUser, sel);
            }

            // The manager id from the body decides which processor, and so which password manager,
            // answers the query.
            string pwdMgrId = filter.PasswordManagerIdentifier;
            return GetPasswordEntries(currentUser, pwdMgrId, sel);
        }

        /// <summary>
        /// Returns a filtered list
        /// 
        ///     Filters password entries for sender and recipient
        ///     
        /// Will not return secret data fields
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("ListSndRecByFilter", PermissionClass, Permission = PermissionView)]
        [Route("list_for_sender_recipient")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list password manager entries [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<TC.Poco.PasswordEntry> ListSndRecByFilter([FromBody] RequestPwdMgmtByFilter filter)
        {
            SellenorDBSelector sel = filter.GetSelector();
            // Empty email identifier selects manually set entries. The flags column must equal the
            // combined value of ConsiderSender and ConsiderRecipient, so an entry with only one of
            // them or with any further flag is not listed.
            sel.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.EMailIdentifier, string.Empty, SellenorDBFilter.Compare.EQ));
            sel.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Flags, 
                (long)(TC.Root.PasswordEntryFlags.ConsiderSender | TC.Root.PasswordEntryFlags.ConsiderRecipient), 
                SellenorDBFilter.Compare.EQ));

            var currentUser = _currentUserService.GetCurrentUser();
            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                sel = LimitForCurrentUser(currentUser, sel);
            }

            string pwdMgrId = filter.PasswordManagerIdentifier;
            return GetPasswordEntries(currentUser, pwdMgrId, sel);
        }

        /// <summary>
        /// Returns a filtered list
        /// 
        ///     Filters password entries for recipients
        ///     
        /// Will not return secret data fields
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("ListRecByFilter", PermissionClass, Permission = PermissionSeeForOthers)]
        [Route("list_for_recipient")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list password manager entries [" + PermissionClass + ":" + PermissionSeeForOthers + "]")]
        public SellenorList<TC.Poco.PasswordEntry> ListRecByFilter([FromBody] RequestPwdMgmtByFilter filter)
        {
            // The attribute already demands SeeForOthers here, unlike the sender/recipient
            // listing, which needs only View.
            SellenorDBSelector sel = filter.GetSelector();
            sel.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.EMailIdentifier, string.Empty, SellenorDBFilter.Compare.EQ));
            // Equality on the flags column: only entries whose flags are exactly ConsiderRecipient
            // match, not sender/recipient or domain entries.
            sel.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Flags, (long)TC.Root.PasswordEntryFlags.ConsiderRecipient, SellenorDBFilter.Compare.EQ));

            var currentUser = _currentUserService.GetCurrentUser();
            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                sel = LimitForCurrentUser(currentUser, sel);
            }

            string pwdMgrId = filter.PasswordManagerIdentifier;
            return GetPasswordEntries(currentUser, pwdMgrId, sel);
        }

        /// <summary>
        /// Returns a filtered list
        /// 
        ///     Filters password entries for recipient domains
        ///     
        /// Will not return secret data fields
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("ListDomByFilter", PermissionClass, Permission = PermissionSeeForOthers)]
        [Route("list_for_recipient_domain")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list password manager entries [" + PermissionClass + ":" + PermissionSeeForOthers + "]")]
        public SellenorList<TC.Poco.PasswordEntry> ListDomByFilter([FromBody] RequestPwdMgmtByFilter filter)
        {
            var currentUser = _currentUserService.GetCurrentUser();

            // Same shape as the other manual-entry lists, but it selects entries whose flags equal
            // RecipientIsDomain.
            SellenorDBSelector sel = filter.GetSelector();
            sel.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.EMailIdentifier, string.Empty, SellenorDBFilter.Compare.EQ));
            sel.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Flags, TC.Root.PasswordEntryFlags.RecipientIsDomain, SellenorDBFilter.Compare.EQ));

            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                sel = LimitForCurrentUser(currentUser, sel);
            }

            string pwdMgrId = filter.PasswordManagerIdentifier;
            return GetPasswordEntries(currentUser, pwdMgrId, sel);
        }

        /// <summary>
        /// Gets a password entry by identifier 
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetPasswordEntryById", PermissionClass, Permission = PermissionView)]
        [Route("get_by_id")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get password entry [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Password manager or entry with given ID was not found")]
        public SellenorList<TC.Poco.PasswordEntry> GetPasswordEntryById(string pwdMgrId, string emailIdentifier)
        {
            var currentUser = _currentUserService.GetCurrentUser();

            // Rejects null, empty or whitespace identifiers before any database work; the message
            // echoes the value as received.
            if (string.IsNullOrWhiteSpace(emailIdentifier))
            {
                throw new Exceptions.ExceptionBadRequest("Invalid identifier '" + emailIdentifier + "'!");
            }

            // Builds a fresh selector rather than taking one from the request body, so the only
            // criterion is the given email identifier, plus the per-user limit below.
            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.EMailIdentifier, emailIdentifier));

            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                sel = LimitForCurrentUser(currentUser, sel);
            }

            // Returns the whole protected list even though one identifier is looked up, so callers
            // get the same shape as the list actions.
            SellenorList<TC.Poco.PasswordEntry> list = GetPasswordEntries(currentUser, pwdMgrId, sel);

            // An entry hidden by LimitForCurrentUser and an entry that does not exist both end up
            // here as the same not-found error.
            if (list == null || list.Count == 0)
            {
                throw new Exceptions.ExceptionNotFound("Password for identifier " + emailIdentifier + " was not found.");
            }

            return list;
        }

        /// <summary>
        /// Sends a password entry by identifier 
        /// </summary>
        [WCActionAuthorize("SendPasswordEntry", PermissionClass, Permission = PermissionView)]
        [Route("send_by_id")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to send password entry [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Password manager or entry with given ID was not found")]
        public void SendPasswordEntry(string pwdMgrId, string emailIdentifier, string recipient)
        {
            // Same lookup as GetPasswordEntryById, but it works on the raw database collection
            // because the entity ID is needed for sending.
            var currentUser = _currentUserService.GetCurrentUser();

            if (string.IsNullOrWhiteSpace(emailIdentifier))
            {
                throw new Exceptions.ExceptionBadRequest("Invalid identifier '" + emailIdentifier + "'!");
            }

            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.EMailIdentifier, emailIdentifier));

            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                sel = LimitForCurrentUser(currentUser, sel);
            }

            // A read-only processor is enough for the lookup; remoting is only requested for the
            // send itself.
            SellenorDBCollection<TC.PasswordEntry> coll = GetPasswordManagerProcessor(currentUser, pwdMgrId).GetPasswordEntries(sel);

            // Unlike GetPasswordEntryById, the collection is not null-checked; only an empty
            // result is turned into not found.
            if (coll.Count == 0)
            {
                throw new Exceptions.ExceptionNotFound("Password for identifier " + emailIdentifier + " was not found.");
            }

            // A second processor is obtained with needsRemoting set, which opens another read-only
            // context. It sends the first matching entry by its database ID as text; the recipient
            // is passed on as received.
            GetPasswordManagerProcessor(currentUser, pwdMgrId, needsRemoting : true).SendPasswordEntry(
                coll[0].ID.ToString(), recipient);
        }

        /// <summary>
        /// Deletes password manager entries
        /// </summary>
        [WCActionAuthorize("DeleteByIds", PermissionClass, Permission = PermissionInvalidate)]
        [Route("delete_by_ids")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to invalidate/delete password manager entries [" + PermissionClass + ":" + PermissionInvalidate + "]")]
        public bool DeleteByIds([FromBody] RequestPwdMgmtDelByIds param)
        {
            // The attribute requires only Invalidate; purging additionally needs the Delete member
            // right, checked below before the selector is built.
            var currentUser = _currentUserService.GetCurrentUser();

            // Example: a user holding Invalidate but not Delete may send Purge false, but gets
            // Forbidden for Purge true.
            if (param.Purge && !_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.PermissionCreateable.MemberSchema.Delete))
            {
                throw new Exceptions.ExceptionForbidden("Not allowed to delete password manager entries");
            }

            // Entries outside the user's own addresses are filtered out of the delete selector,
            // not reported, unless the user holds SeeForOthers.
            SellenorDBSelector sel = param.GetSelector();
            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                sel = LimitForCurrentUser(currentUser, sel);
            }

            string pwdMgrId = param.PasswordManagerIdentifier;
            // The processor's boolean result is returned unchanged to the client.
            return GetPasswordManagerProcessor(currentUser, pwdMgrId).DeletePasswordEntries(sel, param.Purge);
        }

        /// <summary>
        /// Sets a Password for a SenderAndRecipient address
        /// </summary>
        [WCActionAuthorize("SetPasswordForSenderAndRecipient", PermissionClass, Permission = PermissionManuallySet)]
        [Route("set_for_sender_recipient")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add password manager entries [" + PermissionClass + ":" + PermissionManuallySet + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Missing parameter(s)")]
        [Obsolete("Use POST/PUT of 'for_sender_recipient' instead")]
        public void SetPasswordForSenderAndRecipient([FromBody] RequestPwdMgmtSetSenderRecipient param)
        {
            // Recipient and password are both mandatory for creation; sender is optional and
            // defaults to the user's own address.
            if (param == null || string.IsNullOrWhiteSpace(param.Recipient) || string.IsNullOrWhiteSpace(param.Password))
            {
                throw new Exceptions.ExceptionBadRequest("Required field(s) missing");
            }

            // The recipient must contain exactly one '@' and none of the bracket or asterisk
            // characters.
            CheckEmailAddressFormat(param.Recipient);

            var currentUser = _currentUserService.GetCurrentUser();

            // Without an explicit sender, the user's primary Email is used as the sender.
            string sndName = currentUser.Email;
            if (!string.IsNullOrEmpty(param.Sender))
            {
                // Another sender is accepted when it is one of the user's own addresses in
                // AllEmail, or when the user holds SeeForOthers. Example: a user with two
                // addresses may name the second one without extra rights.
                if (!currentUser.AllEmail.Contains(param.Sender) && !_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
                {
                    throw new Exceptions.ExceptionForbidden("Not allowed to create/change password entry for other sender");
                }
                sndName = param.Sender;
            }

            // The SMS recipient is forwarded without any format check of its own.
            GetPasswordManagerProcessor(currentUser, param.PwdMgrId).AddPasswordForSenderAndRecipient(sndName, param.Recipient, param.Password, param.SMSRecipient);
        }

        /// <summary>
        /// Sets a Password for a SenderAndRecipient address
        /// </summary>
        [WCActionAuthorize("UpdatePasswordForSenderAndRecipient", PermissionClass, Permission = PermissionManuallySet)]
        [Route("for_sender_recipient")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add password manager entries [" + PermissionClass + ":" + PermissionManuallySet + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Missing parameter(s)")]
        public void UpdatePasswordForSenderAndRecipient(string id, [FromBody] RequestPwdMgmtSetSenderRecipient param)
        {
            // Because && binds tighter than ||, this rejects a null body, a body where recipient
            // and password are both blank, or a blank id. Example: blank recipient, password "x",
            // id "5" passes, so one field alone is enough for an update.
            if (param == null || (string.IsNullOrWhiteSpace(param.Recipient) && string.IsNullOrWhiteSpace(param.Password) || string.IsNullOrWhiteSpace(id)))
            {
                throw new Exceptions.ExceptionBadRequest("Required field(s) missing");
            }

            // An empty recipient is allowed on update so that only the password changes, but a
            // non-empty one must still be a valid address.
            CheckEmailAddressFormat(param.Recipient, allowEmptyAddress: true);

            var currentUser = _currentUserService.GetCurrentUser();

            // Same sender resolution and other-sender check as in the create actions.
            string sndName = currentUser.Email;
            if (!string.IsNullOrEmpty(param.Sender))
            {
                if (!currentUser.AllEmail.Contains(param.Sender) && !_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
                {
                    throw new Exceptions.ExceptionForbidden("Not allowed to create/change password entry for other sender");
                }
                sndName = param.Sender;
            }

            // The route id is passed to the processor, which identifies the entry to change.
            GetPasswordManagerProcessor(currentUser, param.PwdMgrId).UpdatePasswordForSenderAndRecipient(id, sndName, param.Recipient, param.Password, param.SMSRecipient);
        }

        /// <summary>
        /// POST counterpart of the PUT route on the same path. Unlike the update, it requires both
        /// recipient and password.
        /// </summary>
        [WCActionAuthorize("CreatePasswordForSenderAndRecipient", PermissionClass, Permission = PermissionManuallySet)]
        [Route("for_sender_recipient")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add password manager entries [" + PermissionClass + ":" + PermissionManuallySet + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Missing parameter(s)")]
        public void CreatePasswordForSenderAndRecipient([FromBody] RequestPwdMgmtSetSenderRecipient param)
        {
            if (param == null || string.IsNullOrWhiteSpace(param.Recipient) || string.IsNullOrWhiteSpace(param.Password))
            {
                throw new Exceptions.ExceptionBadRequest("Required field(s) missing");
            }

            CheckEmailAddressFormat(param.Recipient);

            var currentUser = _currentUserService.GetCurrentUser();

            string sndName = currentUser.Email;
            if (!string.IsNullOrEmpty(param.Sender))
            {
                if (!currentUser.AllEmail.Contains(param.Sender) && !_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
                {
                    throw new Exceptions.ExceptionForbidden("Not allowed to create/change password entry for other sender");
                }
                sndName = param.Sender;
            }

            GetPasswordManagerProcessor(currentUser, param.PwdMgrId).CreatePasswordForSenderAndRecipient(sndName, param.Recipient, param.Password, param.SMSRecipient);
        }

        /// <summary>
        /// Sets a Password for a recipient
        /// </summary>
        [WCActionAuthorize("SetPasswordForRecipient", PermissionClass, Permission = PermissionManuallySet)]
        [Route("set_for_recipient")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add password manager entries [" + PermissionClass + ":" + PermissionManuallySet + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Missing parameter(s)")]
        [Obsolete("Use POST/PUT of 'for_recipient' instead")]
        public void SetPasswordForRecipient([FromBody] RequestPwdMgmtSetRecipient param)
        {
            // Recipient-only entries carry no sender, so the user's own addresses cannot authorize
            // them; SeeForOthers is always required below.
            if (param == null || string.IsNullOrWhiteSpace(param.Recipient) || string.IsNullOrWhiteSpace(param.Password))
            {
                throw new Exceptions.ExceptionBadRequest("Required field(s) missing");
            }

            // Format is checked before rights, so a malformed address yields Bad Request even for
            // a user who would be forbidden.
            CheckEmailAddressFormat(param.Recipient);
            
            var currentUser = _currentUserService.GetCurrentUser();

            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                throw new Exceptions.ExceptionForbidden("Not allowed to create/change password entry for recipients only");
            }
            // SMS recipient is forwarded alongside the password, as for sender/recipient entries.
            GetPasswordManagerProcessor(currentUser, param.PwdMgrId).AddPasswordForRecipient(param.Recipient, param.Password, param.SMSRecipient);
        }

        /// <summary>
        /// Sets a Password for a recipient
        /// </summary>
        [WCActionAuthorize("UpdatePasswordForRecipient", PermissionClass, Permission = PermissionManuallySet)]
        [Route("for_recipient")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add password manager entries [" + PermissionClass + ":" + PermissionManuallySet + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Missing parameter(s)")]
        public void UpdatePasswordForRecipient(string id, [FromBody] RequestPwdMgmtSetRecipient param)
        {
            // Same validation as the sender/recipient update: an id plus at least one of recipient
            // and password.
            if (param == null || (string.IsNullOrWhiteSpace(param.Recipient) && string.IsNullOrWhiteSpace(param.Password) || string.IsNullOrWhiteSpace(id)))
            {
                throw new Exceptions.ExceptionBadRequest("Required field(s) missing");
            }

            // Empty recipient is tolerated here so a password-only update is possible.
            CheckEmailAddressFormat(param.Recipient, allowEmptyAddress: true);

            var currentUser = _currentUserService.GetCurrentUser();

            // Recipient-only entries need SeeForOthers for every write, including updates.
            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                throw new Exceptions.ExceptionForbidden("Not allowed to create/change password entry for recipients only");
            }

            GetPasswordManagerProcessor(currentUser, param.PwdMgrId).UpdatePasswordForRecipient(id, param.Recipient, param.Password, param.SMSRecipient);
        }

        /// <summary>
        /// POST on the same route as the PUT update above, creating a recipient-only entry; both
        /// fields are required.
        /// </summary>
        [WCActionAuthorize("UpdatePasswordForRecipient", PermissionClass, Permission = PermissionManuallySet)]
        [Route("for_recipient")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add password manager entries [" + PermissionClass + ":" + PermissionManuallySet + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Missing parameter(s)")]
        public void CreatePasswordForRecipient([FromBody] RequestPwdMgmtSetRecipient param)
        {
            if (param == null || string.IsNullOrWhiteSpace(param.Recipient) || string.IsNullOrWhiteSpace(param.Password))
            {
                throw new Exceptions.ExceptionBadRequest("Required field(s) missing");
            }

            CheckEmailAddressFormat(param.Recipient);

            var currentUser = _currentUserService.GetCurrentUser();

            // Same right as for updates: without SeeForOthers no recipient-only entry can be
            // created.
            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                throw new Exceptions.ExceptionForbidden("Not allowed to create/change password entry for recipients only");
            }

            // Creation goes through the processor's Create method rather than the Add method used
            // by the obsolete route.
            GetPasswordManagerProcessor(currentUser, param.PwdMgrId).CreatePasswordForRecipient(param.Recipient, param.Password, param.SMSRecipient);
        }


        /// <summary>
        /// Sets a Password for a recipient domain
        /// </summary>
        [WCActionAuthorize("SetPasswordForRecipientDomain", PermissionClass, Permission = PermissionManuallySet)]
        [Route("set_for_recipient_domain")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add password manager entries [" + PermissionClass + ":" + PermissionManuallySet + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Missing parameter(s)")]
        [Obsolete("Use POST/PUT of 'for_recipient_domain' instead")]
        public void SetPasswordForRecipientDomain([FromBody] RequestPwdMgmtSetDomain param)
        {
            // Domain entries take a domain in the Recipient field, and a password but no SMS
            // recipient.
            if (param == null || string.IsNullOrWhiteSpace(param.Recipient) || string.IsNullOrWhiteSpace(param.Password))
            {
                throw new Exceptions.ExceptionBadRequest("Required field(s) missing");
            }

            CheckDomainAddressFormat(param.Recipient);

            var currentUser = _currentUserService.GetCurrentUser();

            // Domain entries, like recipient-only ones, need SeeForOthers for every write.
            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                throw new Exceptions.ExceptionForbidden("Not allowed to create/change password entry for domains");
            }

            // Only the domain and password reach the processor; any SMS recipient in the body is
            // not used.
            GetPasswordManagerProcessor(currentUser, param.PwdMgrId).AddPasswordForDomain(param.Recipient, param.Password);
        }

        /// <summary>
        /// PUT updates an existing domain entry identified by the route id.
        /// </summary>
        [WCActionAuthorize("UpdatePasswordForRecipientDomain", PermissionClass, Permission = PermissionManuallySet)]
        [Route("for_recipient_domain")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add password manager entries [" + PermissionClass + ":" + PermissionManuallySet + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Missing parameter(s)")]
        public void UpdatePasswordForRecipientDomain(string id, [FromBody] RequestPwdMgmtSetDomain param)
        {
            // An id plus at least one of domain and password is required, with the same operator
            // grouping as the other updates.
            if (param == null || (string.IsNullOrWhiteSpace(param.Recipient) && string.IsNullOrWhiteSpace(param.Password) || string.IsNullOrWhiteSpace(id)))
            {
                throw new Exceptions.ExceptionBadRequest("Required field(s) missing");
            }

            // An empty domain is allowed so that only the password is changed.
            CheckDomainAddressFormat(param.Recipient, allowEmptyAddress: true);

            var currentUser = _currentUserService.GetCurrentUser();

            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                throw new Exceptions.ExceptionForbidden("Not allowed to create/change password entry for domains");
            }

            // The processor receives the id, the possibly empty domain and the possibly empty
            // password.
            GetPasswordManagerProcessor(currentUser, param.PwdMgrId).UpdatePasswordForDomain(id, param.Recipient, param.Password);
        }

        /// <summary>
        /// POST on the same route creates a new domain entry and requires both domain and password.
        /// </summary>
        [WCActionAuthorize("UpdatePasswordForRecipientDomain", PermissionClass, Permission = PermissionManuallySet)]
        [Route("for_recipient_domain")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add password manager entries [" + PermissionClass + ":" + PermissionManuallySet + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Missing parameter(s)")]
        public void CreatePasswordForRecipientDomain([FromBody] RequestPwdMgmtSetDomain param)
        {
            if (param == null || string.IsNullOrWhiteSpace(param.Recipient) || string.IsNullOrWhiteSpace(param.Password))
            {
                throw new Exceptions.ExceptionBadRequest("Required field(s) missing");
            }

            // Full format check without the empty allowance, since both fields were required
            // above.
            CheckDomainAddressFormat(param.Recipient);

            var currentUser = _currentUserService.GetCurrentUser();

            if (!_permissionsService.IsAllowed(currentUser, ObjAccess.Perm_PasswordManagement.ClassSchema, ObjAccess.Perm_PasswordManagement.MemberSchema.SeeForOthers))
            {
                throw new Exceptions.ExceptionForbidden("Not allowed to create/change password entry for domains");
            }

            // Created through the processor's Create method for domains.
            GetPasswordManagerProcessor(currentUser, param.PwdMgrId).CreatePasswordForDomain(param.Recipient, param.Password);
        }

        #region private


        /// <summary>
        /// Returns a new AND selector holding the original filter tree and an OR bracket over every
        /// address of the user. Example: addresses a@x and b@x give original AND (Sender = a@x OR
        /// Recipients contains a@x OR Sender = b@x OR Recipients contains b@x).
        /// </summary>
        private SellenorDBSelector LimitForCurrentUser(User user, SellenorDBSelector sel)
        {
            // Only the filter tree of the incoming selector is added to the new one; callers
            // replace their selector with the result.
            var ret = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
            ret.AddNode(sel.Filter.Filter);

            var pri = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
            foreach (string mail in user.AllEmail)
            {
                pri.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Sender, mail, SellenorDBFilter.Compare.EQ, false));
                // Recipients is searched as a ';'-separated list, so an address matches when it is
                // any one element of that list.
                SellenorDBFilter.AddSearchInArrayField(pri, TC.PasswordEntry.MemberSchema.Recipients, mail, ";");
            }

            ret.AddNode(pri);

            return ret;
        }

        /// <summary>
        /// A null or whitespace id loads all managers; otherwise the id is parsed as a 64-bit
        /// number and loaded by ID.
        /// </summary>
        private SellenorList<OBDALIA.Poco.PwdMgmt> GetPasswordManagers(string id)
        {
            // Reads only, so a read-only context is enough; it is used just for this call.
            var context = _transactionFactory.CreateReadonlyContextTC();
            SellenorDBCollection<TC.PwdMgmt> coll = null;
            if (string.IsNullOrWhiteSpace(id))
            {
                context.LoadEntities(out coll);
            }
            else
            {
                TC.PwdMgmt man;
                // An unknown ID leaves the entity null, so the collection stays null and an empty
                // list is returned.
                context.LoadEntityByID(out man, Convert.ToInt64(id));
                if (man != null)
                {
                    coll = new SellenorDBCollection<TC.PwdMgmt> {man};
                }
            }
            var list = new List<OBDALIA.Poco.PwdMgmt>();
            if (coll != null)
            {
                foreach (TC.PwdMgmt man in coll)
                {
                    ObjAccess.AccessRight ar;
                    // Managers the user may not view are skipped without error, so lists and by-id
                    // lookups simply omit them.
                    if (ViewAllowed(man.GeminiID, out ar))
                    {
                        // The identifier is filled in on the entity before the poco is built, so
                        // clients always get either the stored identifier or the numeric ID.
                        man.Identifier = CreatePwdMgrIdentifier(man);
                        var poco = new OBDALIA.Poco.PwdMgmt(man, false);
                        // Attaches the access right returned by ViewAllowed, which may be null
                        // when no specific right applies.
                        poco.SetAccess(ar);
                        // The poco is protected before being added, so no unprotected manager
                        // reaches the response.
                        poco?.Protect(_dataProtector);
                        list.Add(poco);
                    }
                }
            }

            return new SellenorList<OBDALIA.Poco.PwdMgmt>(list);
        }

        /// <summary>
        /// Loads entries through the manager's processor, imports them into pocos and protects
        /// them; used by every list and get action.
        /// </summary>
        private SellenorList<TC.Poco.PasswordEntry> GetPasswordEntries(User user, string pwdMgrId, SellenorDBSelector sel)
        {
            var res = PocoEntity.Import<TC.Poco.PasswordEntry, TC.PasswordEntry>(
                GetPasswordManagerProcessor(user, pwdMgrId).GetPasswordEntries(sel));

            // Null-conditional so that a null import result is returned as null;
            // GetPasswordEntryById checks for that case.
            res?.Protect(_dataProtector);

            return res;
        }

        /// <summary>
        /// Each call opens a new read-only context and asks the factory for the processor of the
        /// given manager id; needsRemoting is forwarded unchanged.
        /// </summary>
        private MelvoRa.Msx.Frontend.Webclient.PasswordManagers.IPwdMgmtProcessor GetPasswordManagerProcessor(User user, string pwdMgrId, bool needsRemoting = false)
        {
            var context = _transactionFactory.CreateReadonlyContextTC();
            return _passwordManagerProcessorFactory.GetPasswordManagerProcessor(user, context, pwdMgrId, needsRemoting);
        }

        /// <summary>
        /// Example: a manager with empty Identifier and ID 42 gets "42"; one with Identifier "main"
        /// keeps "main".
        /// </summary>
        private static string CreatePwdMgrIdentifier(TC.PwdMgmt man)
        {
            if (!string.IsNullOrEmpty(man.Identifier)) return man.Identifier;
            return man.ID.ToString();
        }

        /// <summary>
        /// Blank input passes only when allowEmptyAddress is set, as for updates; otherwise it is a
        /// Bad Request.
        /// </summary>
        private static void CheckDomainAddressFormat(string address, bool allowEmptyAddress = false)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                if (allowEmptyAddress)
                    return;

                throw new Exceptions.ExceptionBadRequest("Domain address is empty");
            }

            char[] forbidden = { '@', '(', ')', '[', ']', '{', '}', '*' };
            if (string.IsNullOrWhiteSpace(address) || -1 != address.IndexOfAny(forbidden))
            {
                throw new Exceptions.ExceptionBadRequest("Domain address '" + address + "' has invalid format");
            }
        }

        private static void CheckEmailAddressFormat(string address, bool allowEmptyAddress = false)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                if (allowEmptyAddress)
                    return;

                throw new Exceptions.ExceptionBadRequest("Email address is empty");
            }

            char[] forbidden = { '(', ')', '[', ']', '{', '}', '*' };
            if (address.IndexOfAny(forbidden) != -1 || address.Count(x => x == '@') != 1)
            {
                throw new Exceptions.ExceptionBadRequest("Email address '" + address + "' has invalid format");
            }
        }

        /// <summary>
        /// A manager is hidden when the access checker refuses it. It is shown when no access right
        /// comes back. Otherwise its ViewInMonitor value must equal 1, so a right with 0 hides it.
        /// </summary>
        private bool ViewAllowed(string geminiid, out ObjAccess.AccessRight ar)
        {
            if (!_controllerServicesAccessChecker.CheckAccess(geminiid, TC.PwdMgmt.ClassSchema, out ar)) return false;

            // A null right means no specific access right applies, so the manager is visible and
            // poco.SetAccess later receives null.
            if (ar == null) return true;

            long viewInMonitor;
            ObjAccess.AR_PwdMgmt.MemberSchema.ViewInMonitor.GetData(ar, out viewInMonitor);
            return viewInMonitor == 1;
        }

        #endregion
    }

}
