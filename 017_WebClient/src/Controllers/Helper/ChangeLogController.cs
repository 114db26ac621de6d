/*
 * Serves change-log entries for several scopes: the caller's tenant, a single object by Gemini ID,
 * three quarantine kinds and the user list. Every endpoint follows the same path. A limit of 0 is
 * replaced by the configured maximum, raw entries come from the change-log service,
 * ChangeLog.Import converts them with the injected conversion functions, and the data protector is
 * applied before the result is returned. The per-object endpoint first runs CheckAccess. The
 * quarantine and user-list endpoints resolve an optional delegating user through GetDelegatingUser
 * when a non-blank active identifier is given.
 */
using Newtonsoft.Json;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using Microsoft.Extensions.Options;
using AllowAnonymousAttribute = System.Web.Http.AllowAnonymousAttribute;
using MelvoRa.Gemini.Poco;
using static MelvoRa.Gemini.Poco.PocoEntity;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Quarantines = MelvoRa.Msx.Frontend.Webclient.Quarantines;
using WebClient.Filters;
using WebClient.Filters.Auth;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Data;
using ObjAccess.Poco;

namespace WebClient.Controllers.Helper
{
    using Quarantines = MelvoRa.Msx.Frontend.Webclient.Quarantines;
    [RoutePrefix("api/tellavel/changelog")]
    [WCAuthorizeAll]
    public class ChangeLogController : ApiController
    {
        private const string SwaggerOperationName = "Change log";

        private readonly ICurrentUserService _currentUserService;
        private readonly IControllerServicesAccessChecker _controllerServicesAccessChecker;
        private readonly IChangeLogService _changeLogService;
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly IDelegationService _delegationService;
        private readonly IAccessService _accessService;

        private readonly ChangeLogConversionFunctions _changeLogConversionFunctions;
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// A Gemini ID starting with any of these prefixes, in any letter case, skips every access
        /// check in CheckAccess.
        /// </summary>
        private readonly string[] _generalGeminiIdPrefixes = new[] { "srv-", "mc-", "tnt-" };

        /// <summary>
        /// For IDs with one of these prefixes, CheckAccess tests the caller's class-level
        /// permission instead of access to the object itself. For example,
        /// "Clerk-PolicyAbsenceOneTime-7" needs View on Perm_Clerk_Policy. No prefix here is a
        /// prefix of another, so the first match is the only match.
        /// </summary>
        private readonly Entry[] _noAccessCheckFor =
        {
            new Entry("ObjAccess-Role-",
                ObjAccess.Perm_Role.ClassSchema,
                ObjAccess.PermissionViewable.MemberSchema.View),
            new Entry("Clerk-Delegation-",
                ObjAccess.Perm_Clerk_Delegation.ClassSchema,
                ObjAccess.PermissionViewable.MemberSchema.View),
            new Entry("Clerk-PolicyItem-",
                ObjAccess.Perm_Clerk_Policy.ClassSchema,
                ObjAccess.PermissionViewable.MemberSchema.View),
            new Entry("Clerk-PolicyAbsence-",
                ObjAccess.Perm_Clerk_Policy.ClassSchema,
                ObjAccess.PermissionViewable.MemberSchema.View),
            new Entry("Clerk-PolicyAbsenceOneTime-",
                ObjAccess.Perm_Clerk_Policy.ClassSchema,
                ObjAccess.PermissionViewable.MemberSchema.View),
            new Entry("Clerk-PolicyAbsencePeriodic-",
                ObjAccess.Perm_Clerk_Policy.ClassSchema,
                ObjAccess.PermissionViewable.MemberSchema.View),
            new Entry("ObjAccess-DelegationUser-",
                ObjAccess.Perm_DelegationUser.ClassSchema,
                ObjAccess.PermissionViewable.MemberSchema.View)
        };

        public ChangeLogController(
            ICurrentUserService currentUserService,
            IControllerServicesAccessChecker controllerServicesAccessChecker,
            IChangeLogService changeLogService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            IDelegationService delegationService,
            IAccessService accessService,
            ChangeLogConversionFunctions changeLogConversionFunctions,
            IDataProtector dataProtector)
        {
            _currentUserService = currentUserService;
            _controllerServicesAccessChecker = controllerServicesAccessChecker;
            _changeLogService = changeLogService;
            // Configuration is captured once per controller instance, like in the other
            // controllers.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _delegationService = delegationService;
            _accessService = accessService;
            _changeLogConversionFunctions = changeLogConversionFunctions;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// Has no verb attribute, so Web API's convention of treating a "Get" method-name prefix as
        /// GET applies. Unlike the overload below, it runs no CheckAccess and is keyed by tenant.
        /// </summary>
        [Route("config")]
        [SwaggerOperation(Tags = new[] { SwaggerOperationName })]
        [SwaggerResponse(HttpStatusCode.NotFound)]
        [CacheConfigLoad]
        public IEnumerable<ChangeLog> GetByGeminiId(long limit = default(long))
        {
            // Omitting limit gives 0, which means "use MaxChangeLogEntries". For example, limit=0
            // with a maximum of 500 fetches 500 entries. Negative values pass through unchanged.
            if (limit == 0)
            {
                limit = _webClientConfiguration.MaxChangeLogEntries;
            }

            var user = _currentUserService.GetCurrentUser();
            // When the user has no TenantId, one of two fixed identifiers is used instead, chosen
            // by the MultiTenant setting.
            var tenantId = user.TenantId ?? (_webClientConfiguration.MultiTenant
                ? "4D17CC4A-9E75-4DFE-82E6-9FB284155279"
                : "9A046980-2291-4A9A-A17F-CA5AF075FBDA");

            var changeLog = ChangeLog.Import(
                _changeLogService.GetChangeLogByGeminiId(tenantId, limit),
                _changeLogConversionFunctions);

            // If Import yields null, Protect is skipped and null is returned to the client.
            changeLog?.Protect(_dataProtector);

            return changeLog;
        }

        [Route("bygeminiid/{geminiid}")]
        [SwaggerOperation(Tags = new[] { SwaggerOperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to see this ChangeLog of this object")]
        [SwaggerResponse(HttpStatusCode.NotFound)]
        [CacheConfigLoad]
        public IEnumerable<ChangeLog> GetByGeminiId(string geminiid, long limit = default(long))
        {
            // Runs before any data is fetched, so a denied caller causes no change-log query.
            CheckAccess(geminiid);

            if (limit == 0)
            {
                limit = _webClientConfiguration.MaxChangeLogEntries;
            }

            // The Gemini ID takes the place that the tenant ID has in the overload above.
            var changeLog = ChangeLog.Import(
                _changeLogService.GetChangeLogByGeminiId(geminiid, limit),
                _changeLogConversionFunctions);

            changeLog?.Protect(_dataProtector);

            return changeLog;
        }

        [Route("quarantine/admin")]
        [SwaggerOperation(Tags = new[] { SwaggerOperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to see this ChangeLog of this object")]
        [SwaggerResponse(HttpStatusCode.NotFound)]
        [CacheConfigLoad]
        public async System.Threading.Tasks.Task<IEnumerable<ChangeLog>> GetForAdminQuarantine(long limit = default(long))
            => await GetByQuarantineType(Quarantines.QuarantineType.AdminQuarantine, limit);

        [Route("quarantine/user")]
        [SwaggerOperation(Tags = new[] { SwaggerOperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to see this ChangeLog of this object")]
        [SwaggerResponse(HttpStatusCode.NotFound)]
        [CacheConfigLoad]
        public async System.Threading.Tasks.Task<IEnumerable<ChangeLog>> GetForUserQuarantine(long limit = default(long), string activeIdentifier = null, DirectionOption direction = DirectionOption.Inbox)
            => await GetByQuarantineType(Quarantines.QuarantineType.UserQuanrantine, limit, activeIdentifier, direction);

        [Route("quarantine/review")]
        [SwaggerOperation(Tags = new[] { SwaggerOperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to see this ChangeLog of this object")]
        [SwaggerResponse(HttpStatusCode.NotFound)]
        [CacheConfigLoad]
        public async System.Threading.Tasks.Task<IEnumerable<ChangeLog>> GetForReviewQuarantine(long limit = default(long))
            => await GetByQuarantineType(Quarantines.QuarantineType.ReviewQuarantine, limit);

        private async System.Threading.Tasks.Task<IEnumerable<ChangeLog>> GetByQuarantineType(Quarantines.QuarantineType quarantineType, long limit, string activeIdentifier = null, DirectionOption direction = DirectionOption.Inbox)
        {
            // A null or whitespace identifier means the caller's own quarantine, and the service
            // receives a null delegating user. Otherwise resolution can throw before the limit is
            // even applied.
            var delegatingUser = string.IsNullOrWhiteSpace(activeIdentifier) ? null : GetDelegatingUser(activeIdentifier, "list items", ObjAccess.DelegationUser.MemberSchema.ViewQuarantine);

            if (limit == 0)
            {
                limit = _webClientConfiguration.MaxChangeLogEntries;
            }

            var changeLog = ChangeLog.Import(
               await _changeLogService.GetChangeLogForQuarantineAsync(quarantineType, limit, delegatingUser, direction),
               _changeLogConversionFunctions);

            // As in the other endpoints, a null import result is returned unprotected.
            changeLog?.Protect(_dataProtector);

            return changeLog;
        }

        [Route("userlist")]
        [SwaggerOperation(Tags = new[] { SwaggerOperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to see this ChangeLog of this object")]
        [SwaggerResponse(HttpStatusCode.NotFound)]
        [CacheConfigLoad]
        public IEnumerable<ChangeLog> GetUserlistChangelogs(long limit = default(long), string activeIdentifier = null)
            => GetChangelogsForUserlist(limit, activeIdentifier);

        private IEnumerable<ChangeLog> GetChangelogsForUserlist(long limit, string activeIdentifier = null)
        {
            // The user list reuses the ViewQuarantine delegation member and the "list items"
            // action text.
            var delegatingUser = string.IsNullOrWhiteSpace(activeIdentifier) ? null : GetDelegatingUser(activeIdentifier, "list items", ObjAccess.DelegationUser.MemberSchema.ViewQuarantine);

            if (limit == 0)
            {
                limit = _webClientConfiguration.MaxChangeLogEntries;
            }

            var changeLog = ChangeLog.Import(
                _changeLogService.GetChangeLogForUserlistAsync(limit, delegatingUser),
                _changeLogConversionFunctions);

            changeLog?.Protect(_dataProtector);

            return changeLog;
        }

        /// <summary>
        /// Resolves the identifier to a user through the delegation service and rejects the
        /// caller's own identity with a bad-request error. It then passes both users, the action
        /// text and the schema element to CheckDelegation before returning the delegating user.
        /// </summary>
        private User GetDelegatingUser(string identifier, string action, MelvoRa.Gemini.SellenorRFLSchemaElement se)
        {
            var delegatingUser = _delegationService.GetUser(identifier);
            var currentUser = _currentUserService.GetCurrentUser();

            // Users are compared by UniqueId, so any identifier that resolves to the caller is
            // refused.
            if (delegatingUser.UniqueId == currentUser.UniqueId)
            {
                throw new ExceptionBadRequest("Cannot see own quarantine as delegated");
            }

            _delegationService.CheckDelegation<ObjAccess.DelegationUser>(null, currentUser, delegatingUser, action, false, se);

            return delegatingUser;
        }

        /// <summary>
        /// Applies three tiers in order. The general prefixes return at once, for example "srv-12".
        /// A _noAccessCheckFor prefix requires the class permission, for example "ObjAccess-Role-5"
        /// needs View on Perm_Role. Any other ID, such as "abc", needs the View access right on the
        /// object itself.
        /// </summary>
        private void CheckAccess(string geminiid)
        {
            // Invariant-culture, case-insensitive matching, so "SRV-1" also passes.
            if (_generalGeminiIdPrefixes.Any(s => geminiid.StartsWith(s, StringComparison.InvariantCultureIgnoreCase)))
                return;

            // This match uses the current culture, unlike the invariant comparison above.
            var exceptionalLogic = _noAccessCheckFor.FirstOrDefault(x => geminiid.StartsWith(x.Prefix, StringComparison.CurrentCultureIgnoreCase));

            if (exceptionalLogic != null)
            {
                var user = _currentUserService.GetCurrentUser();
                // Any result other than Allowed counts as denied, and the out value is discarded.
                if (_accessService.GetAccessByPermissionSchema(user, exceptionalLogic.Schema, exceptionalLogic.SchemaElement, out _) != ObjAccess.Root.Access.Allowed)
                {
                    throw new ExceptionForbidden($"Access denied to ChangeLog of {exceptionalLogic.Schema.ClassName} with Gemini ID '{geminiid}'.");
                }
                // A matched table entry ends the check here, so the per-object access right is not
                // consulted for these IDs.
                return;
            }

            // The fallback for every ID not matched above, and the only check that looks at the
            // specific object.
            if (!_controllerServicesAccessChecker.HasAccessRightBySchemaElement(geminiid, ObjAccess.AccessRightViewable.MemberSchema.View, out _))
            {
                throw new ExceptionForbidden($"Access denied to ChangeLog of object with Gemini ID '{geminiid}'.");
            }
        }

        /// <summary>
        /// Immutable row of the _noAccessCheckFor table: an ID prefix, the class schema and the
        /// member checked for it.
        /// </summary>
        private sealed class Entry
        {
            public Entry(string prefix, MelvoRa.Gemini.SellenorRFLSchema schema, MelvoRa.Gemini.SellenorRFLSchemaElement schemaElement)
            {
                Prefix = prefix;
                Schema = schema;
                SchemaElement = schemaElement;
            }

            public string Prefix { get; }
            public MelvoRa.Gemini.SellenorRFLSchema Schema { get; }
            public MelvoRa.Gemini.SellenorRFLSchemaElement SchemaElement { get; }
        }
    }
}
