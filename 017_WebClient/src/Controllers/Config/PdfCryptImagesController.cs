/*
 * Exposes create, read, update and delete HTTP endpoints for PdfCrypt2Image records under
 * api/tellavel/pdfcrypt/images, and hands every data operation to the injected
 * IPdfCryptImagesService. The class-level WCAuthorizeConfig applies to all actions. Each action
 * also has a WCActionAuthorize attribute naming the Perm_PdfCrypt2Image class and one of View,
 * Create, Edit or Delete. Actions that return images pass the service result to Protect with the
 * injected IDataProtector before returning it. Read actions also carry CacheConfigLoad, while
 * create, update and delete actions do not.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.PdfCrypt;
using Swashbuckle.Swagger.Annotations;
using System.Web.Http;
using TC.Poco;
using OBDALIA.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config {

    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/pdfcrypt/images")]
    public class PdfCryptImagesController : ApiController {

        /// <summary>
        /// Tag that groups these actions in the Swagger output; the permission constants below feed
        /// the permission class and Permission value of each WCActionAuthorize attribute.
        /// </summary>
        private const string SwaggerDisplayName = "PdfCryptImages";
        private const string PermissionClass = "Perm_PdfCrypt2Image";
	    private const string PermissionView = "View";
	    private const string PermissionCreate = "Create";
	    private const string PermissionEdit = "Edit";
	    private const string PermissionDelete = "Delete";

        private readonly IDataProtector _dataProtector;
        private readonly IPdfCryptImagesService _pdfCryptImagesService;

        /// <summary>
        /// Both dependencies arrive through the constructor and are stored in readonly fields, so
        /// each action relies only on them and its request arguments.
        /// </summary>
        public PdfCryptImagesController(IPdfCryptImagesService pdfCryptImagesService,IDataProtector dataProtector)
        {
            _pdfCryptImagesService = pdfCryptImagesService;
            _dataProtector = dataProtector;
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt images [Perm_PdfCrypt2Image:View]")]
        public async Task<SellenorList<PdfCrypt2Image>> GetAll()
        {
            var pdfCryptImages = await _pdfCryptImagesService.GetAllAsync();
            // The null-conditional call lets a null result from the service go back to the caller
            // as is, instead of throwing before the return.
            pdfCryptImages?.Protect(_dataProtector);
            return pdfCryptImages;
        }

        /// <summary>
        /// The long constraint on the route below matches only numeric ids, so a request for the
        /// literal path template reaches GetTemplate rather than this action.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("Get", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt images [Perm_PdfCrypt2Image:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested pdfCrypt image was not found")]
        public async Task<PdfCrypt2Image> Get(long id)
        {
            var pdfCryptImage = await _pdfCryptImagesService.GetAsync(id);
            pdfCryptImage?.Protect(_dataProtector);
            return pdfCryptImage;
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetTemplate", PermissionClass, Permission = PermissionView)]
        [Route("template")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt images [Perm_PdfCrypt2Image:View]")]
        public async Task<PdfCrypt2Image> GetTemplate()
        {
            // Returns the service's template object for this resource, protected in the same way
            // as the other reads.
            var pdfCryptImage = await _pdfCryptImagesService.GetTemplate();
            pdfCryptImage?.Protect(_dataProtector);
            return pdfCryptImage;
        }
        
        /// <summary>
        /// Shares the empty route with GetAll and the batch Delete; Web API picks between them by
        /// HTTP verb.
        /// </summary>
        [WCActionAuthorize("Create", PermissionClass, Permission = PermissionCreate)]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt images [Perm_PdfCrypt2Image:Create]")]
        public async Task<PdfCrypt2Image> Create([FromBody] PdfCrypt2Image pdfCrypt2Image)
        {
            var returnValue = await _pdfCryptImagesService.CreateAsync(pdfCrypt2Image);
            returnValue?.Protect(_dataProtector);
            return returnValue;
        }

        [WCActionAuthorize("Update", PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt images [Perm_PdfCrypt2Image:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "PdfCrypt image to update was not found")]
        public async Task<PdfCrypt2Image> Update(long id, [FromBody] PdfCrypt2Image pdfCrypt2Image)
        {
            // The route id and the body object both go to the service; the controller itself does
            // not check them against each other.
            var returnValue = await _pdfCryptImagesService.UpdateAsync(id, pdfCrypt2Image);
            returnValue?.Protect(_dataProtector);
            return returnValue;
        }
        
        [WCActionAuthorize("Delete", PermissionClass, Permission = PermissionDelete)]
        [Route("")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt images [Perm_PdfCrypt2Image:Delete]")]
        public async Task<HttpResponseMessage> Delete([FromBody] IEnumerable<long> ids)
        {
            // The service's batch result is turned into the HTTP response by CreateResponseMessage
            // rather than returned as a serialized object.
            return (await _pdfCryptImagesService.DeleteAsync(ids)).CreateResponseMessage();
        }

        [WCActionAuthorize("Delete", PermissionClass, Permission = PermissionDelete)]
        [Route("{id:long}")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access pdfcrypt images [Perm_PdfCrypt2Image:Delete]")]
        [SwaggerResponse(HttpStatusCode.Forbidden, "PdfCrypt image still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, "PdfCrypt image to delete was not found")]
        public async Task Delete(long id)
        {
            // This action has no return value, so Web API sends an empty success response once the
            // awaited service call completes without throwing.
            await _pdfCryptImagesService.DeleteAsync(id);
        }
    }
}
