/*
 * Serves fingerprints as configuration: list with category filters, read, create, update, delete
 * one or many, and read change-log entries. Create, read, update and delete all go through the
 * fingerprint service and protect returned entities with the injected data protector. The
 * change-log action works differently: it is synchronous, asks the change-log service for entries
 * whose class name matches a fixed wildcard pattern, and converts them with the injected
 * conversion functions. All actions sit behind the class-level config authorization plus a
 * Perm_FingerPrint permission check.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

using MelvoRa.Gemini.Poco;

using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints;

using Microsoft.Extensions.Options;

using Swashbuckle.Swagger.Annotations;

using TC.Poco;

using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config
{
    /// <summary>
    /// The class-level config authorization applies to every action, including the change-log
    /// endpoint.
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/fingerprint")]
    public class FingerPrintController : ApiController
    {
        private const string SwaggerDisplayName = "Fingerprints";
        private const string PermissionClass = "Perm_FingerPrint";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";

        /// <summary>
        /// A wildcard class-name pattern passed to the change-log query so that entries for every
        /// class name starting with the fingerprint prefix are returned together.
        /// </summary>
        private const string classnamePattern = @"TC-FingerPrint*";

        private readonly IFingerPrintService _fingerPrintService;
        private readonly IDataProtector _dataProtector;
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly IChangeLogService _changeLogService;
        private readonly PocoEntity.ChangeLogConversionFunctions _changeLogConversionFunctions;

        /// <summary>
        /// Only the fingerprint service is null-checked. The other dependencies are stored as given
        /// and only used when an action needs them.
        /// </summary>
        public FingerPrintController(PocoEntity.ChangeLogConversionFunctions changeLogConversionFunctions, IChangeLogService changeLogService, IOptionsMonitor<WebClientConfiguration> webClientConfiguration, IFingerPrintService fingerPrintService, IDataProtector dataProtector)
        {
            _fingerPrintService = fingerPrintService ?? throw new ArgumentNullException(nameof(fingerPrintService));
            _dataProtector = dataProtector;
            // CurrentValue is read once, so this controller keeps the configuration as it was when
            // the controller was constructed.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _changeLogService = changeLogService;
            _changeLogConversionFunctions = changeLogConversionFunctions;
        }

        /// <summary>
        /// The authorize attribute is given a literal action name rather than nameof, so renaming
        /// the method does not change the name it is checked under.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetChangelogsForFingerprints", PermissionClass, Permission = PermissionView)]
        [Route("changelogs")]
        [HttpGet]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        public IEnumerable<ObjAccess.Poco.ChangeLog> GetChangelogsByClassnamePattern(long limit = 0)
        {
            // The query uses the fingerprint permission schema and passes the caller's limit
            // through unchanged; the service's raw entries are then mapped to change-log pocos by
            // Import using the conversion functions.
            return ObjAccess.Poco.ChangeLog.Import(_changeLogService.GetChangeLogByClassnamePattern(classnamePattern, ObjAccess.Perm_FingerPrint.ClassSchema, limit, null), _changeLogConversionFunctions);
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access fingerprints [Perm_FingerPrint:View]", Type = null)]
        public async Task<SellenorList<FingerPrint>> GetAll(int? categoryId, bool? uncategorizedOnly)
        {
            // Both filters are optional query values and arrive as null when omitted.
            // IgnoreReferences is always passed, so this list call never asks for referenced
            // objects to be handled.
            SellenorList<FingerPrint> result = await _fingerPrintService.GetAllAsync(categoryId, uncategorizedOnly, ReferenceHandling.IgnoreReferences, CancellationToken.None);
            // A null result is returned without Protect; otherwise every fingerprint in the list
            // is protected before it is sent.
            result?.Protect(_dataProtector);
            return result;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access fingerprints [Perm_FingerPrint:View]", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested trailer document was not found", Type = null)]
        public async Task<FingerPrint> GetSingle(long id)
        {
            // Like the list, a single fingerprint is protected only when the service returned one.
            FingerPrint result = await _fingerPrintService.GetAsync(id, CancellationToken.None);

            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create fingerprints [Perm_FingerPrint:Create]", Type = null)]
        public async Task<FingerPrint> CreateSingle([FromBody] FingerPrint fp)
        {
            // The service's stored copy, not the posted fp, is what gets protected and returned.
            FingerPrint result = await _fingerPrintService.CreateAsync(fp, CancellationToken.None);

            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update fingerprints [Perm_FingerPrint:Edit]", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer document to update was not found", Type = null)]
        public async Task<FingerPrint> UpdateSingle(long id, [FromBody] FingerPrint poco)
        {
            // The route id and the body are forwarded separately, leaving any mismatch between
            // them to the service.
            FingerPrint result = await _fingerPrintService.UpdateAsync(id, poco, CancellationToken.None);

            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// Bound to HTTP DELETE by its name prefix, since no verb attribute is set. It takes a JSON
        /// array of ids from the body.
        /// </summary>
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("")]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete fingerprints [Perm_FingerPrint:Delete]", Type = null)]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody]IEnumerable<long> ids)
        {
            DeleteMultipleResult result = await _fingerPrintService.DeleteAsync(ids, CancellationToken.None);
            // The delete result builds its own response message, which decides the status returned
            // for a mix of deleted and failed ids.
            return result.CreateResponseMessage();
        }

        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete fingerprints [Perm_FingerPrint:Delete]", Type = null)]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Fingerprint still referenced", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Fingerprint to delete was not found", Type = null)]
        public async Task DeleteSingle(long id)
        {
            // No body on success. The documented Forbidden and NotFound cases for referenced or
            // missing fingerprints do not arise in this method itself.
            await _fingerPrintService.DeleteAsync(id, CancellationToken.None);
        }
    }
}
