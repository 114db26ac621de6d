/*
 * Exposes create, read, update and delete HTTP endpoints for PdfCrypt2Tpl templates under
 * api/tellavel/pdfcrypt/templates, with an extra lookup of generated images. Template operations
 * go to IPdfCryptTemplatesService, and generated images come from IGeneratedImagesService.
 * WCAuthorizeConfig covers the whole class, and each action checks one Perm_PdfCrypt2Tpl
 * permission through WCActionAuthorize. Most template results are passed to Protect with the
 * injected IDataProtector when they are not null. GetTemplate returns its result without that
 * step.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.GeneratedImages;
using MelvoRa.Msx.Frontend.Webclient.PdfCrypt;
using Swashbuckle.Swagger.Annotations;
using System.Web.Http;
using TC.Extensions;
using TC.Poco;
using OBDALIA.Poco;
using static TC.Poco.NotifImageTxtGen;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config {

	[WCAuthorizeConfig]
	[RoutePrefix("api/tellavel/pdfcrypt/templates")]
	public class PdfCryptTemplatesController : ApiController {

		/// <summary>
		/// Swagger tag for these actions; the constants below supply the permission class and
		/// permission names used by every WCActionAuthorize attribute in this class.
		/// </summary>
		private const string SwaggerDisplayName = "PdfCryptTemplates";
		private const string PermissionClass = "Perm_PdfCrypt2Tpl";
		private const string PermissionView = "View";
		private const string PermissionCreate = "Create";
		private const string PermissionEdit = "Edit";
		private const string PermissionDelete = "Delete";

		private readonly IGeneratedImagesService _generatedImagesService;
		private readonly IDataProtector _dataProtector;
		private readonly IPdfCryptTemplatesService _pdfCryptTemplatesService;

		/// <summary>
		/// The generated-images service is used only by GetGeneratedImages; the template service
		/// and protector serve all the other actions.
		/// </summary>
		public PdfCryptTemplatesController(IPdfCryptTemplatesService pdfCryptTemplatesService, IGeneratedImagesService generatedImagesService, IDataProtector dataProtector) {
			_pdfCryptTemplatesService = pdfCryptTemplatesService;
			_generatedImagesService = generatedImagesService;
			_dataProtector = dataProtector;
		}

		[CacheConfigLoad]
		[WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
		[Route("")]
		[HttpGet]
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt templates [Perm_PdfCrypt2Tpl:View]")]
		public async Task<SellenorList<PdfCrypt2Tpl>> GetAll(string schemaname = null) {
			// schemaname binds from the query string and is null when omitted, in which case null
			// is what the service receives.
			var pdfCryptTemplates = await _pdfCryptTemplatesService.GetAllAsync(schemaname);
			pdfCryptTemplates?.Protect(_dataProtector);
			return pdfCryptTemplates;
		}

		[CacheConfigLoad]
		[WCActionAuthorize("Get", PermissionClass, Permission = PermissionView)]
		[Route("{id:long}")]
		[HttpGet]
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt templates [Perm_PdfCrypt2Tpl:View]")]
		public async Task<PdfCrypt2Tpl> Get(long id) {
			var pdfCryptTemplate = await _pdfCryptTemplatesService.GetAsync(id);
			pdfCryptTemplate?.Protect(_dataProtector);
			return pdfCryptTemplate;
		}

		[CacheConfigLoad]
		[WCActionAuthorize("GetTemplate", PermissionClass, Permission = PermissionView)]
		[Route("template/{schemaName}")]
		[HttpGet]
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt template [Perm_PdfCrypt2Tpl:View]")]
		public async Task<PdfCrypt2Tpl> GetTemplate(string schemaName) {
			// The schema name comes from the last route segment, and the service's object is
			// returned as received, without a Protect call.
			return await _pdfCryptTemplatesService.GetTemplate(schemaName);
		}

		[WCActionAuthorize("Create", PermissionClass, Permission = PermissionCreate)]
		[Route("")]
		[HttpPost]
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create pdfcrypt images [Perm_PdfCrypt2Tpl:Create]")]
		public async Task<PdfCrypt2Tpl> Create([FromBody] PdfCrypt2Tpl pdfCrypt2Tpl) {
			// A null result from the service skips Protect and comes back to the caller as null.
			var created = await _pdfCryptTemplatesService.CreateAsync(pdfCrypt2Tpl);
			created?.Protect(_dataProtector);
			return created;
		}

		[WCActionAuthorize("Update", PermissionClass, Permission = PermissionEdit)]
		[Route("{id:long}")]
		[HttpPut]
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to edit pdfcrypt templates [Perm_PdfCrypt2Tpl:Edit]")]
		public async Task<PdfCrypt2Tpl> Update(long id, [FromBody] PdfCrypt2Tpl pdfCrypt2Tpl) {
			// The id from the route and the body are handed to the service together, and the
			// protected result is returned.
			var updated = await _pdfCryptTemplatesService.UpdateAsync(id, pdfCrypt2Tpl);
			updated?.Protect(_dataProtector);
			return updated;
		}

		[WCActionAuthorize("Delete", PermissionClass, Permission = PermissionDelete)]
		[Route("")]
		[HttpDelete]
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete pdfcrypt templates [Perm_PdfCrypt2Tpl:Delete]")]
		public async Task<HttpResponseMessage> Delete([FromBody] IEnumerable<long> ids) {
			// The batch result becomes the HTTP response through CreateResponseMessage; the id
			// list is read from the request body.
			return (await _pdfCryptTemplatesService.DeleteAsync(ids)).CreateResponseMessage();
		}

		[WCActionAuthorize("Delete", PermissionClass, Permission = PermissionDelete)]
		[Route("{id:long}")]
		[HttpDelete]
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete pdfcrypt templates [Perm_PdfCrypt2Tpl:Delete]")]
		public async Task Delete(long id) {
			// With no return value, Web API sends an empty success response once the service call
			// completes without throwing.
			await _pdfCryptTemplatesService.DeleteAsync(id);
		}

		[CacheConfigLoad]
		[WCActionAuthorize("GetGeneratedImages", PermissionClass, Permission = PermissionView)]
		[Route("refs/generatedimages")]
		[HttpGet]
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access generated images [Perm_PdfCrypt2Tpl:View]")]
		public async Task<IEnumerable<ReferenceObject>> GetGeneratedImages() {
			// Generated images are fetched in full and converted with AsReferenceObjects into
			// ReferenceObject items for the caller, with no Protect step.
			var generatedImages = await _generatedImagesService.GetAllAsync();
			return generatedImages.AsReferenceObjects();
		}
	}
}
