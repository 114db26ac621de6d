using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;
using Swashbuckle.Swagger.Annotations;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using TC.Poco;

namespace WebClient.Controllers.Config.CryptModule
{
    /// <summary>
    /// REST controller for crypt engines (CryptEngines)
    /// </summary>
    [RoutePrefix("api/tellavel/cryptengines")]
    [WCAuthorizeConfig]
    public class CryptEnginesController : ApiController
    {
        /// <summary>
        /// Tag under which every action of this controller is grouped in the Swagger UI, so all
        /// actions share one group.
        /// </summary>
        private const string SwaggerDisplayName = "Crypt Engines";
        /// <summary>
        /// Permission class checked by every WCActionAuthorize attribute here; the Swagger 403
        /// texts that concatenate it stay in step with it, but some XML doc comments spell a
        /// different class by hand and are not updated by changing this value.
        /// </summary>
        private const string PermissionClass = "Perm_EPCrypt";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        /// <summary>
        /// The Update action passes the literal "Edit" rather than this constant, so renaming the
        /// value here would not change what Update checks.
        /// </summary>
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";

        /// <summary>
        /// The three services are stored as given; the constructor does no null check, so a missing
        /// dependency only shows up when an action first uses it.
        /// </summary>
        private readonly ICryptEngineService _cryptEngineService;
        private readonly IKeyManagerService _keyManagerService;
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// Initialized an object of the <see cref="CryptEnginesController"/> class.
        /// </summary>
        /// <param name="cryptEngineService">CryptEngine service (mandatory).</param>
        /// <param name="keyManagerService">KeyManager service (mandatory).</param>
        /// <param name="dataProtector">Data protector (mandatory).</param>
        public CryptEnginesController(ICryptEngineService cryptEngineService, IKeyManagerService keyManagerService, IDataProtector dataProtector)
        {
            _cryptEngineService = cryptEngineService;
            _keyManagerService = keyManagerService;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// GET attributes of all existing crypt engines.
        /// </summary>
        /// <returns>All crypt engine attributes.</returns>
        /// <response code="200"> - The crypt engines.</response>
        /// <response code="403"> - Not allowed to access crypt engines [Perm_CryptEngine:View]</response>
        /// <response code="404"> - Passed schemaname not found or invalid</response>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access crypt engines [Perm_CryptEngine:" + PermissionView + "]")]
        public async Task<SellenorList<EPCrypt>> GetAll(CancellationToken cancellationToken)
        {
            // The result comes straight from the service with no protection step; only the
            // template actions run Protect on what they return.
            return await _cryptEngineService.GetAllAsync(cancellationToken);
        }

        /// <summary>
        /// GET attributes of a single crypt engine.
        /// </summary>
        /// <param name="id">CryptEngine identifier.</param>
        /// <returns>Crypt engine attributes.</returns>
        /// <response code="200"> - The crypt engine.</response>
        /// <response code="403"> - Not allowed to access the crypt engine [Perm_CryptEngine:View]</response>
        /// <response code="404"> - Crypt engine was not found</response>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(Get), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access the crypt engine [Perm_CryptEngine:" + PermissionView + "]")]
        public async Task<EPCrypt> Get(long id, CancellationToken cancellationToken)
        {
            // The route constraint only accepts values that parse as long, so a non-numeric id
            // never reaches this action and produces no match instead.
            return await _cryptEngineService.GetAsync(id, cancellationToken);
        }

        /// <summary>
        /// POST a new crypt engine.
        /// </summary>
        /// <param name="schemaname">Schemaname of the tenant where the object should be created in (mandatory).</param>
        /// <param name="crypt">Crypt engine to create (mandatory).</param>
        /// <returns>Created crypt engine.</returns>
        /// <response code="201">- Created crypt engine.</response>
        /// <response code="403">- Not allowed to create crypt engine [Perm_CryptEngine:Create]</response>
        [HttpPost]
        [WCActionAuthorize(nameof(Create), PermissionClass, Permission = PermissionCreate)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create crypt engine [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<EPCrypt> Create([FromUri] string schemaname, [FromBody] EPCrypt4Create crypt, CancellationToken cancellationToken)
        {
            // The schema name comes from the query string, while the engine body uses the
            // EPCrypt4Create shape, not EPCrypt; both are passed on unchanged.
            return await _cryptEngineService.CreateAsync(schemaname, crypt, cancellationToken);
        }

        /// <summary>
        /// PUT update a crypt engine.
        /// </summary>
        /// <param name="id">Identifier of the crypt engine (mandatory).</param>
        /// <param name="crypt">Crypt engine to update (mandatory).</param>
        /// <returns>Updated crypt engine.</returns>
        /// <response code="200"> - The updated crypt engines.</response>
        /// <response code="403">- Not allowed to access crypt engine [Perm_EPCrypt:Edit]</response>
        /// <response code="404"> - Crypt engine to update was not found</response>
        [HttpPut]
        [WCActionAuthorize(nameof(Update), PermissionClass, Permission = "Edit")]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access the crypt engine [" + PermissionClass + ":" + PermissionEdit + "]")]
        public async Task<EPCrypt> Update(int id, [FromBody] EPCrypt crypt, CancellationToken cancellationToken)
        {
            // The route matches any long, but this action binds the id as int, so a value beyond
            // the int range does not bind as a valid id.
            return await _cryptEngineService.UpdateAsync(id, crypt, cancellationToken);
        }

        /// <summary>
        /// DELETE a single crypt engine.
        /// </summary>
        /// <param name="id">Crypt engine identifier (mandatory).</param>
        /// <response code="200"> - Successfully deleted [no body]</response>
        /// <response code="403">- Not allowed to delete the crypt engine [Perm_EPCrypt:Delete]</response>
        [HttpDelete]
        [WCActionAuthorize(nameof(Delete), PermissionClass, Permission = PermissionDelete)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete the crypt engine [" + PermissionClass + ":" + PermissionDelete + "]")]
        public async Task Delete(long id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // This overload and the bulk delete below share the same action name in the
            // authorization attribute, so both are gated by the same Delete permission.
            await _cryptEngineService.DeleteAsync(id, cancellationToken);
        }

        /// <summary>
        /// DELETE multiple crypt engines.
        /// </summary>
        /// <param name="ids">CryptEngine identifiers to delete (mandatory).</param>
        /// <returns>Number of deleted crypt engines.</returns>
        /// <response code="200"> - Number of deleted crypt engines</response>
        /// <response code="403">- Not allowed to delete the crypt engine [Perm_EPCrypt:Delete]</response>
        [HttpDelete]
        [WCActionAuthorize(nameof(Delete), PermissionClass, Permission = PermissionDelete)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete the crypt engines [" + PermissionClass + ":" + PermissionDelete + "]")]
        public async Task<HttpResponseMessage> Delete([FromBody] IEnumerable<long> ids, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The service result is turned into the HTTP response through CreateResponseMessage,
            // so status and body for the bulk delete are decided there and not here.
            return (await _cryptEngineService.DeleteAsync(ids, cancellationToken)).CreateResponseMessage();
        }


        /// <summary>
        /// GET template for new S/MIME crypt engine.
        /// </summary>
        /// <returns>Template for S/MIME crypt engine.</returns>
        /// <response code="200"> - Template</response>
        /// <response code="403">- Not allowed to get template for S/MIME crypt engine [Perm_EPCrypt:Create]</response>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSmimeEngineTemplate), PermissionClass, Permission = PermissionCreate)]
        [Route("template/smime")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get template for S/MIME crypt engine [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<EPCrypt> GetSmimeEngineTemplate(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Creating a template requires the Create permission, not View, because a template is
            // only fetched to prepare a new engine.
            var result = await _cryptEngineService.GetSmimeEngineTemplateAsync(cancellationToken);
            // Protect runs with the injected data protector before the template leaves the server;
            // the null-conditional call skips it and returns null when the service yields no
            // template.
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// GET template for new PGP crypt engine.
        /// </summary>
        /// <returns>Template for PGP crypt engine.</returns>
        /// <response code="200"> - Template</response>
        /// <response code="403">- Not allowed to get template for PGP crypt engine [Perm_EPCrypt:Create]</response>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetPgpEngineTemplate), PermissionClass, Permission = PermissionCreate)]
        [Route("template/pgp")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get template for PGP crypt engine [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<EPCrypt> GetPgpEngineTemplate(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same pattern as the S/MIME template: fetch, protect if present, then return.
            var result = await _cryptEngineService.GetPgpEngineTemplateAsync(cancellationToken);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// GET template for new synchronized PGP crypt engine.
        /// </summary>
        /// <returns>Template for synchronized PGP crypt engine.</returns>
        /// <response code="200"> - Template</response>
        /// <response code="403">- Not allowed to get template for synchronized PGP crypt engine [Perm_EPCrypt:Create]</response>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSynchronizedPgpEngineTemplate), PermissionClass, Permission = PermissionCreate)]
        [Route("template/syncedpgp")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get template for synchronized PGP crypt engine [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<EPCrypt> GetSynchronizedPgpEngineTemplate(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same pattern as the other templates; the synchronized PGP variant has its own route
            // and service call but the same Create permission.
            var result = await _cryptEngineService.GetSynchronizedPgpEngineTemplateAsync(cancellationToken);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// GET list of active keymanager objects.
        /// </summary>
        /// <returns>List of all active keymanager objects..</returns>
        /// <response code="200"> - The keymanager reference objects</response>
        /// <response code="403">- Not allowed to get active keymanagers [Perm_EPCrypt:Edit]</response>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetActiveKeymangers), PermissionClass, Permission = PermissionEdit)]
        [Route("keymanager")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get active keymanagers [" + PermissionClass + ":" + PermissionEdit + "]")]
        public async Task<IEnumerable<EPKMS.ReferenceObject>> GetActiveKeymangers(CancellationToken cancellationToken = default(CancellationToken))
        {
            // The key manager list is read through the key manager service, not the crypt engine
            // service, yet is gated by this controller's Edit permission, as it is used when
            // editing engines.
            return await _keyManagerService.GetActiveKeymanagers(cancellationToken);
        }

        /// <summary>
        /// GET list of PGP options.
        /// </summary>
        /// <returns>List of all PGP options.</returns>
        /// <response code="200"> - The PGP options</response>
        /// <response code="403">- Not allowed to get PGP synchronized keymanagers [Perm_EPCrypt:Edit]</response>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetPgpExeOptions), PermissionClass, Permission = PermissionEdit)]
        [Route("pgpexeoptions")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get PGP synchronized keymanagers [" + PermissionClass + ":" + PermissionEdit + "]")]
        public async Task<IEnumerable<PGPExeOptions.ReferenceObject>> GetPgpExeOptions(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Also requires Edit; the Swagger text speaks of synchronized key managers while the
            // route returns PGP exe options.
            return await _keyManagerService.GetPgpExeOptions(cancellationToken);
        }
    }
}
