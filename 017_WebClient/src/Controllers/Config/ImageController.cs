/*
 * Exposes clerk images over HTTP as a Web API controller that passes each call to the injected
 * clerk image service. POCO results from reads, create and update have the data protector applied
 * before they are returned. GetData instead sends raw file bytes, using the MIME type resolver
 * when building the response. Each action is checked against the Perm_Clerk_Image permission class
 * with one permission name. Unlike plain reads, writes are marked as modifying configuration, with
 * the lock check turned off.
 */
#region Using Directive

using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Microsoft.Extensions.Options;
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;

#endregion

namespace WebClient.Controllers.Config
{
  /// <summary>
  /// Every route below sits under api/tellavel/clerk/image and first passes the class-level config
  /// authorization filter.
  /// </summary>
  [WebClient.Filters.Auth.WCAuthorizeConfig]
  [RoutePrefix("api/tellavel/clerk/image")]
  public class ImageController : ApiController
  {
    #region Constants

    private const string SwaggerDisplayName = "Clerk - Images";

    private const string PermissionClass = "Perm_Clerk_Image";
    private const string PermissionView = "View";
    private const string PermissionCreate = "Create";
    private const string PermissionEdit = "Edit";
    private const string PermissionDelete = "Delete";

    #endregion

    #region Variables

    private readonly IClerkImagesService _clerkImagesService;
    private readonly IMimeTypeResolver _mimeTypeResolver;
    private readonly IDataProtector _dataProtector;

    #endregion

    #region Constructors

    /// <summary>
    /// No null checks are made; the dependencies are stored exactly as given.
    /// </summary>
    public ImageController(IClerkImagesService clerkImagesService, IMimeTypeResolver mimeTypeResolver, IDataProtector dataProtector)
    {
      _clerkImagesService = clerkImagesService;
      _mimeTypeResolver = mimeTypeResolver;
      _dataProtector = dataProtector;
    }

    #endregion

    [HttpGet]
    [Route("{id:long}/data")]
    [WebClient.Filters.CacheConfigLoad]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk images [Perm_Clerk_Image:View]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Requested Clerk image was not found")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(GetData), PermissionClass, Permission = PermissionView)]
    public async Task<HttpResponseMessage> GetData(long id)
    {
      // The service returns the file bytes and a name as a tuple. ResponseHelper builds the binary
      // response from them together with the resolver, and the data protector plays no part here.
      var (fileBytes, name) = await _clerkImagesService.GetData(id);
      return ResponseHelper.RespondBinaryData(fileBytes, name, _mimeTypeResolver);
    }

    [HttpGet]
    [Route()]
    [WebClient.Filters.CacheConfigLoad]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk images [Perm_Clerk_Image:View]")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
    public async Task<SellenorList<Clerk.Poco.Image>> GetAll()
    {
      var result = await _clerkImagesService.GetAllAsync();
      // Null from the service skips protection and is returned as is; otherwise the protector is
      // applied to the list.
      result?.Protect(_dataProtector);
      return result;
    }

    [HttpGet]
    [Route("{id:long}")]
    [WebClient.Filters.CacheConfigLoad]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk images [Perm_Clerk_Image:View]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Requested Clerk image was not found")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
    public async Task<Clerk.Poco.Image> GetSingle(long id)
    {
      var result = await _clerkImagesService.GetAsync(id);
      result?.Protect(_dataProtector);
      return result;
    }

    /// <summary>
    /// The literal segment template can never satisfy {id:long}, so it does not collide with
    /// GetSingle. Because schemaname is not in the route, it is bound from the query string, for
    /// example GET .../image/template?schemaname=x.
    /// </summary>
    [HttpGet]
    [Route("template")]
    [WebClient.Filters.CacheConfigLoad]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk images [Perm_Clerk_Image:View]")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(GetTemplate), PermissionClass, Permission = PermissionView)]
    public async Task<Clerk.Poco.Image> GetTemplate(string schemaname)
    {
      var result = await _clerkImagesService.GetTemplateAsync(schemaname);
      result?.Protect(_dataProtector);
      return result;
    }

    /// <summary>
    /// The {schemaname} segment has no constraint, so a POST to .../image/abc calls this action
    /// with schemaname "abc" and the image taken from the body. All write actions here set
    /// DisableLockCheck = true.
    /// </summary>
    [HttpPost]
    [Route("{schemaname}")]
    [WebClient.Filters.Auth.WCActionModifiesConfig(DisableLockCheck = true)]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk images [Perm_Clerk_Image:Create]")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
    public async Task<Clerk.Poco.Image> CreateSingle(string schemaname, [FromBody] Clerk.Poco.Image image)
    {
      var result = await _clerkImagesService.CreateAsync(schemaname, image);
      result?.Protect(_dataProtector);
      return result;
    }

    /// <summary>
    /// Requires only Edit; the id from the route and the body image are passed to the service
    /// together, and any null result is returned without protection.
    /// </summary>
    [HttpPut]
    [Route("{id:long}")]
    [WebClient.Filters.Auth.WCActionModifiesConfig(DisableLockCheck = true)]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk images [Perm_Clerk_Image:Edit]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Clerk image to update was not found")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
    public async Task<Clerk.Poco.Image> UpdateSingle(long id, [FromBody] Clerk.Poco.Image image)
    {
      var result = await _clerkImagesService.UpdateAsync(id, image);
      result?.Protect(_dataProtector);
      return result;
    }

    /// <summary>
    /// No Http verb attribute is given, so Web API infers DELETE from the method name. The response
    /// status comes from CreateResponseMessage on the service result.
    /// </summary>
    [Route()]
    [WebClient.Filters.Auth.WCActionModifiesConfig(DisableLockCheck = true)]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk images [Perm_Clerk_Image:Delete]")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
    public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
    {
      var res = await _clerkImagesService.DeleteAsync(ids);
      return res.CreateResponseMessage();
    }

    /// <summary>
    /// The action adds no checks of its own, so the not-found and still-referenced outcomes listed
    /// above can only arise inside the service call. A completed call is answered with 204 No
    /// Content.
    /// </summary>
    [Route("{id:long}")]
    [WebClient.Filters.Auth.WCActionModifiesConfig(DisableLockCheck = true)]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access Clerk images [Perm_Clerk_Image:Delete]")]
    [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Clerk image still referenced")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Clerk image to delete was not found")]
    [WebClient.Filters.Auth.WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
    public async Task DeleteSingle(long id)
    {
      await _clerkImagesService.DeleteAsync(id);
    }
  }
}
