/*
 * Exposes address lists over HTTP as a Web API controller, passing every call straight to the
 * injected address list service. Reads, create and update apply the data protector to the returned
 * object before it goes out, and deletes turn the service result into a response message. A
 * separate read fetches change log entries by a class name pattern and converts them to POCO
 * change logs. Access is checked twice: first by the class-level config authorization filter, then
 * per action against one permission class with a permission name that depends on the operation.
 */
#region Using Directives

using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.AddressLists;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Microsoft.Extensions.Options;
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using TC.Poco;
using ChangeLog = ObjAccess.Poco.ChangeLog;
using ChangeLogConversionFunctions = MelvoRa.Gemini.Poco.PocoEntity.ChangeLogConversionFunctions;

#endregion

namespace WebClient.Controllers.Config
{
  /// <summary>
  /// Every action here is served under the api/tellavel/addresslist prefix and must pass this
  /// class-level filter before its own WCActionAuthorize check runs.
  /// </summary>
  [WebClient.Filters.Auth.WCAuthorizeConfig]
  [RoutePrefix("api/tellavel/addresslist")]
  public class AddressListController : ApiController
  {
    #region Constants

    private const string SwaggerDisplayName = "Address Lists";
    
    /// <summary>
    /// These names feed the authorize attributes below, and the Swagger Forbidden texts repeat them
    /// as class:name, so renaming one here means updating those texts as well.
    /// </summary>
    private const string PermissionClass = "Perm_AddressListBase";
    private const string PermissionView = "View";
    private const string PermissionCreate = "Create";
    private const string PermissionEdit = "Edit";
    private const string PermissionEditSimple = "EditSimple";
    private const string PermissionDelete = "Delete";

    /// <summary>
    /// Class name pattern passed to the change log service to select the entries that
    /// GetChangelogsByClassnamePattern returns.
    /// </summary>
    private const string classnamePattern = "TC-AddressListGlobal*";

    #endregion

    #region Variables

    private readonly IAddressListService _addressListService;
    private readonly IDataProtector _dataProtector;
    private readonly IChangeLogService _changeLogService;
    private readonly ChangeLogConversionFunctions _changeLogConversionFunctions;

    #endregion

    #region Constructors

    /// <summary>
    /// Only the address list service is rejected when null; the other dependencies are stored
    /// exactly as given.
    /// </summary>
    public AddressListController(ChangeLogConversionFunctions changeLogConversionFunctions, IChangeLogService changeLogService,
      IOptionsMonitor<WebClientConfiguration> webClientConfiguration, IAddressListService addressListService, IDataProtector dataProtector)
    {
      _addressListService = addressListService ?? throw new System.ArgumentNullException(nameof(addressListService));
      _dataProtector = dataProtector;
      _changeLogService = changeLogService;
      _changeLogConversionFunctions = changeLogConversionFunctions;
    }

    #endregion

    #region Routes

    [HttpGet]
    [Route()]
    [WebClient.Filters.CacheConfigLoad]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access address lists [Perm_AddressListBase:View]")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
    public async Task<SellenorList<AddressListNamed>> GetAll(OverrideOption? @override = null)
    {
      var result = await _addressListService.GetAllAsync(@override);
      // The null-conditional call skips protection when the service returns null, so null becomes
      // the action result; otherwise the data protector is applied to the whole list before it is
      // serialized.
      result?.Protect(_dataProtector);
      return result;
    }

    [HttpGet]
    [Route("{id:long}")]
    [WebClient.Filters.CacheConfigLoad]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access address lists [Perm_AddressListBase:View]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Requested address list was not found")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
    public async Task<AddressListNamed> GetSingle(long id, OverrideOption? @override = null)
    {
      // The {id:long} constraint keeps non-numeric segments away from this action, so GET
      // .../addresslist/template goes to GetTemplate and .../addresslist/changelogs goes to the
      // change log read.
      var result = await _addressListService.GetAsync(id, @override);
      result?.Protect(_dataProtector);
      return result;
    }

    /// <summary>
    /// Unlike the other actions, the authorize attribute here uses a fixed action name instead of
    /// nameof, so renaming the method does not change the name the filter sees.
    /// </summary>
    [HttpGet]
    [Route("changelogs")]
    [WebClient.Filters.CacheConfigLoad]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [WebClient.Filters.Auth.WCActionAuthorize("GetChangelogsForAddresslists", PermissionClass, Permission = PermissionView)]
    public IEnumerable<ChangeLog> GetChangelogsByClassnamePattern(long limit = 0L)
    {
      // Runs synchronously. The limit, 0 when omitted, is passed unchanged together with the
      // pattern and the class schema of the address list permission type; the entries are then
      // converted with the injected conversion functions.
      var changelogs = _changeLogService.GetChangeLogByClassnamePattern(classnamePattern, ObjAccess.Perm_AddressListBase.ClassSchema, limit);
      var pocoChangeLogs = ChangeLog.Import(changelogs, _changeLogConversionFunctions);

      return pocoChangeLogs;
    }

    /// <summary>
    /// Write actions carry WCActionModifiesConfig, while the reads carry CacheConfigLoad instead.
    /// </summary>
    [HttpPost]
    [Route()]
    [WebClient.Filters.Auth.WCActionModifiesConfig]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create address lists [Perm_AddressListBase:Create]")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
    public async Task<AddressListNamed> CreateSingle([FromBody] AddressListNamed poco)
    {
      var result = await _addressListService.CreateAsync(poco);
      result?.Protect(_dataProtector);
      return result;
    }

    /// <summary>
    /// The only action in this controller that passes two permission names, Edit and EditSimple, to
    /// the authorize filter.
    /// </summary>
    [HttpPut]
    [Route("{id:long}")]
    [WebClient.Filters.Auth.WCActionModifiesConfig]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update address lists [Perm_AddressListBase:Edit]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Address list to update was not found")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permissions = new [] { PermissionEdit, PermissionEditSimple })]
    public async Task<AddressListNamed> UpdateSingle(long id, [FromBody] AddressListNamed poco)
    {
      var result = await _addressListService.UpdateAsync(id, poco);
      result?.Protect(_dataProtector);
      return result;
    }

    /// <summary>
    /// Without an Http verb attribute, Web API takes DELETE from the method name prefix. The ids
    /// come from the body, and CreateResponseMessage turns the service result into the HTTP
    /// response, so the status code is decided there.
    /// </summary>
    [Route()]
    [WebClient.Filters.Auth.WCActionModifiesConfig]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete address lists [Perm_AddressListBase:Delete]")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
    public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
    {
      var res = await _addressListService.DeleteAsync(ids);
      return res.CreateResponseMessage();
    }

    /// <summary>
    /// Shares its route with GetSingle and UpdateSingle and is told apart by verb; since it returns
    /// a plain Task, a completed call is answered with 204 No Content.
    /// </summary>
    [Route("{id:long}")]
    [WebClient.Filters.Auth.WCActionModifiesConfig]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete address lists [Perm_AddressListBase:Delete]")]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Address list still referenced")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Address list to delete was not found")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
    public async Task DeleteSingle(long id)
    {
      await _addressListService.DeleteAsync(id);
    }

    /// <summary>
    /// Requires Edit rather than View even though it only reads, and returns the service's
    /// reference objects without applying the data protector.
    /// </summary>
    [HttpGet]
    [Route("template")]
    [WebClient.Filters.CacheConfigLoad]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access templates [Perm_AddressListBase:Edit]")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(GetTemplate), PermissionClass, Permission = PermissionEdit)]
    public async Task<IEnumerable<AddressListBase.ReferenceObject>> GetTemplate()
    {
      return await _addressListService.GetTemplateAsync();
    }

    #endregion
  }
}
