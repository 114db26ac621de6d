/*
 * Exposes virus scanner configuration under api/tellavel/virusscanner, along with a read-only list
 * of proxy server references. Each action passes its arguments unchanged to the injected
 * IVirusScannerServices, or to IProxyServerService for the references, and returns what the
 * service returns. Scanner results, both single entities and lists, go through Protect with the
 * shared IDataProtector before they are serialized. The null-conditional call lets a null result
 * skip that step and be returned as null. The controller keeps no state beyond the three injected
 * dependencies.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;
using MelvoRa.Gemini.Poco;
using TC.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
using TC.Extensions;

namespace WebClient.Controllers.Config.WatchdogModule;

/// <summary>
/// This class-level authorization attribute applies to every action here, on top of each action's
/// own WCActionAuthorize check.
/// </summary>
[WCAuthorizeConfig]
[RoutePrefix("api/tellavel/virusscanner")]
public class VirusScannerController : ApiController
{
    private const string SwaggerDisplayName = "Virus scanners";
    /// <summary>
    /// These permission strings are constants so they can appear in attribute arguments, which C#
    /// requires to be compile-time constants. Each one feeds both the WCActionAuthorize check and
    /// the matching Forbidden text in the Swagger description, which keeps the two in step.
    /// </summary>
    private const string PermissionClass = "Perm_EPAntivirus";
    private const string PermissionView = "View";
    private const string PermissionCreate = "Create";
    private const string PermissionEdit = "Edit";
    private const string PermissionDelete = "Delete";

    /// <summary>
    /// The dependencies are stored as given, with no null checks here.
    /// </summary>
    public VirusScannerController(IVirusScannerServices virusScannerServices, IProxyServerService proxyServerService, IDataProtector dataProtector)
    {
        _virusScannerServices = virusScannerServices;
        _proxyServerService = proxyServerService;
        _dataProtector = dataProtector;
    }

    private readonly IVirusScannerServices _virusScannerServices;
    private readonly IProxyServerService _proxyServerService;
    private readonly IDataProtector _dataProtector;

    #region Antivirus

    /// <summary>
    /// Returns virus scanners.
    /// </summary>
    /// <param name="cancellationToken">cancellation token.</param>
    [CacheConfigLoad]
    [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
    [Route("")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access virus scanners" + " [" + PermissionClass + ":" + PermissionView + "]")]
    public async Task<SellenorList<EPAntivirus>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        // The service returns the scanners as one SellenorList, and Protect is called once on the
        // whole list.
        var virusScanners = await _virusScannerServices.GetAllAsync(cancellationToken);
        virusScanners?.Protect(_dataProtector);
        return virusScanners;
    }

    /// <summary>
    /// Returns virus scanner.
    /// </summary>
    /// <param name="id">id of virus scanner that should be returned.</param>
    /// <param name="cancellationToken">cancellation token.</param>
    [CacheConfigLoad]
    [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
    [Route("{id:long}")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access virus scanners" + " [" + PermissionClass + ":" + PermissionView + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Requested virus scanner was not found")]
    public async Task<EPAntivirus> GetSingle(long id, CancellationToken cancellationToken = default)
    {
        // The {id:long} route constraint lets only numeric ids reach this action, because a
        // non-numeric segment does not match this route. What happens for an unknown id is up to
        // IVirusScannerServices. A null result is returned without Protect.
        var virusScanner = await _virusScannerServices.GetAsync(id, cancellationToken);
        virusScanner?.Protect(_dataProtector);
        return virusScanner;
    }

    /// <summary>
    /// Creates a single virus scanner.
    /// </summary>
    /// <param name="schemaname">allowed schemanames: TC_EPAntivirus, TC_EPAntivirusExcludePath, TC_EPAntivirusExcludeExtension, 
    /// TC_EPAntivirusMaskingInputParameter, TC_EPAntivirusMaskingOutputkeyword, TC_EPAntivirusTrustedDirectory.</param>
    /// <param name="epAntivirus">epAntivirus.</param>
    /// <param name="cancellationToken">cancellation token.</param>
    [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
    [WCActionModifiesConfig]
    [Route("")]
    [HttpPost]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create virus scanners" + " [" + PermissionClass + ":" + PermissionCreate + "]")]
    public async Task<EPAntivirus> CreateSingle([FromUri] string schemaname, [FromBody] EPAntivirus4Create epAntivirus,
        CancellationToken cancellationToken = default)
    {
        // schemaname comes from the query string and is passed on unchanged, so the service
        // decides which schema names it accepts. The request body is an EPAntivirus4Create, while
        // the response is the EPAntivirus the service returns.
        var createdVirusScanner = await _virusScannerServices.CreateAsync(schemaname, epAntivirus, cancellationToken);
        createdVirusScanner?.Protect(_dataProtector);
        return createdVirusScanner;
    }

    /// <summary>
    /// Updates an existing virus scanners.
    /// </summary>
    /// <param name="id">id of virus scanner that should be updated.</param>
    /// <param name="epAntivirus">epAntivirus.</param>
    /// <param name="cancellationToken">cancellation token.</param>
    [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
    [WCActionModifiesConfig]
    [Route("{id:long}")]
    [HttpPut]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update virus scanners" + " [" + PermissionClass + ":" + PermissionEdit + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Virus scanner to update was not found")]
    public async Task<EPAntivirus> UpdateSingle(long id, [FromBody] EPAntivirus epAntivirus,
        CancellationToken cancellationToken = default)
    {
        // The route id and the body reach the service as separate arguments. The entity the
        // service returns, not the submitted body, is what gets protected and sent back.
        var updatedVirusScanner = await _virusScannerServices.UpdateAsync(id, epAntivirus, cancellationToken);
        updatedVirusScanner?.Protect(_dataProtector);
        return updatedVirusScanner;
    }

    /// <summary>
    /// Deletes multiple virus scanners at once.
    /// </summary>
    /// <param name="ids">List of IDs that should be deleted.</param>
    /// <param name="cancellationToken">cancellation token.</param>
    [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
    [WCActionModifiesConfig]
    [Route("")]
    [HttpDelete]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete virus scanners" + " [" + PermissionClass + ":" + PermissionDelete + "]")]
    public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids,
        CancellationToken cancellationToken = default)
    {
        // This action shares the empty route with GetAllAsync and CreateSingle and is told apart
        // by the DELETE verb, with the ids read from the request body. The service returns one
        // combined result for all ids, and CreateResponseMessage turns it into the HTTP response.
        var multiResult = await _virusScannerServices.DeleteAsync(ids, cancellationToken);
        return multiResult.CreateResponseMessage();
    }

    /// <summary>
    /// Deletes single virus scanner.
    /// </summary>
    /// <param name="id">Id of virus scanner that should be deleted.</param>
    /// <param name="cancellationToken">cancellation token.</param>
    [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
    [WCActionModifiesConfig]
    [Route("{id:long}")]
    [HttpDelete]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete virus scanners" + " [" + PermissionClass + ":" + PermissionDelete + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "virus scanner to delete was not found")]
    public async Task DeleteSingle(long id, CancellationToken cancellationToken = default)
    {
        // This action returns no body, so Web API answers a successful Task-returning action with
        // 204 No Content. The NotFound case in the Swagger description relies on the service
        // reporting it, since nothing here produces it.
        await _virusScannerServices.DeleteAsync(id, cancellationToken);
    }

    /// <summary>
    /// Returns ProxyServer.
    /// </summary>
    /// <returns>ProxyServer.</returns>
    [CacheConfigLoad]
    [WCActionAuthorize(nameof(GetProxyServerReferences), PermissionClass, Permission = PermissionView)]
    [Route("refs/proxyservers")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access virus scanners" + " [" + PermissionClass + ":" + PermissionView + "]")]
    public IEnumerable<ProxyServer.ReferenceObject> GetProxyServerReferences() => _proxyServerService.GetAllInternal().AsReferenceObjects();

    #endregion Antivirus
}
