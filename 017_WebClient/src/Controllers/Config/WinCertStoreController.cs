/*
 * Exposes the Windows certificate store engine configuration under api/tellavel/wincertstore, with
 * list, single-read and update actions and no create or delete. Each action hands its arguments to
 * IWinCertStoreService. Any non-null result is passed through Protect with the injected
 * IDataProtector before it is returned.
 */
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config;

/// <summary>
/// This attribute applies to all three actions, on top of each action's own WCActionAuthorize
/// check.
/// </summary>
[WCAuthorizeConfig]
[RoutePrefix("api/tellavel/wincertstore")]
public class WinCertStoreController : ApiController
{
    private const string SwaggerDisplayName = "Windows Certificate Store";
    /// <summary>
    /// Only View and Edit permissions are defined because the controller offers only read and
    /// update actions. As constants they can be used inside attribute arguments.
    /// </summary>
    private const string PermissionClass = "Perm_EPWinCert";
    private const string PermissionView = "View";
    private const string PermissionEdit = "Edit";

    public WinCertStoreController(IWinCertStoreService winCertStoreService, IDataProtector dataProtector)
    {
        // Only the certificate store service is null-checked, so a null service makes construction
        // fail with ArgumentNullException. The data protector is stored as given.
        _winCertStoreService = winCertStoreService ?? throw new System.ArgumentNullException(nameof(winCertStoreService));
        _dataProtector = dataProtector;
    }

    private readonly IWinCertStoreService _winCertStoreService;
    private readonly IDataProtector _dataProtector;

    /// <summary>
    /// Returns list of windows certificate store engines.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    [CacheConfigLoad]
    [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
    [Route("")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Windows Certificate Store engines" + " [" + PermissionClass + ":" + PermissionView + "]")]
    public async Task<SellenorList<TC.Poco.EPWinCert>> GetAll(CancellationToken cancellationToken = default)
    {
        // The whole engine list is protected in one Protect call. A null list skips that call and
        // is returned as null.
        var engines = await _winCertStoreService.GetAllAsync(cancellationToken);
        engines?.Protect(_dataProtector);
        return engines;
    }

    /// <summary>
    /// Returns selected windows certificate store engine.
    /// </summary>
    /// <param name="id">Id of windows certificate store engine that should be returned.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    [CacheConfigLoad]
    [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
    [Route("{id:long}")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Windows Certificate Store engine" + " [" + PermissionClass + ":" + PermissionView + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Requested Windows Certificate Store engine was not found")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public async Task<TC.Poco.EPWinCert> GetSingle(long id, CancellationToken cancellationToken = default)
    {
        // ApiExplorerSettings(IgnoreApi = true) keeps this action out of the API description that
        // Swashbuckle builds from. The action can still be routed but is not listed in the
        // generated docs.
        var engine = await _winCertStoreService.GetAsync(id, cancellationToken);
        engine?.Protect(_dataProtector);
        return engine;
    }

    /// <summary>
    /// Updates an existing windows certificate store engine.
    /// </summary>
    /// <param name="id">Id of windows certificate store engine that should be updated.</param>
    /// <param name="epWinCert">epWinCert.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
    [WCActionModifiesConfig]
    [Route("{id:long}")]
    [HttpPut]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update Windows Certificate Store engine" + " [" + PermissionClass + ":" + PermissionEdit + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Windows Certificate Store engine was not found")]
    public async Task<TC.Poco.EPWinCert> UpdateSingle(long id, [FromBody] TC.Poco.EPWinCert epWinCert, CancellationToken cancellationToken = default)
    {
        // The route id and the body go to the service as separate arguments. The entity the
        // service returns, not the submitted body, is what gets protected and sent back.
        var response = await _winCertStoreService.UpdateAsync(id, epWinCert, cancellationToken);
        response?.Protect(_dataProtector);
        return response;
    }
}
