/*
 * Manages external programs of the EPPdfCrypt2 class through IExternalProgramsService: it lists,
 * reads, fetches a template, creates, updates and deletes them, and lists WinCert and KMS programs
 * as reference objects. The PDFCrypt class is applied differently per action. GetAll filters by
 * its class key, Get checks the key of the loaded record, and GetTemplate and Create pass the
 * class schema, while Update and both deletes pass ids only. Program results are protected with
 * the injected data protector before return; reference lists are not. Every action is authorized
 * against Perm_EPPdfCrypt2 and forwards a CancellationToken that Web API ties to the request.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using TC;
using TC.Extensions;
using TC.Poco;
using ExternalProgram = TC.Poco.ExternalProgram;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config
{
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/pdfcrypt/engines")]
    public class PdfCryptEnginesController : ApiController
    {
        /// <summary>
        /// Tag grouping these actions in the Swagger UI.
        /// </summary>
        private const string SwaggerDisplayName = "PdfCryptEngine";

        private readonly IExternalProgramsService _externalProgramsService;
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// Permission class and action names used by every WCActionAuthorize check here and in the
        /// Swagger 403 texts, e.g. GetAll needs Perm_EPPdfCrypt2:View.
        /// </summary>
        private const string PermissionClass = "Perm_EPPdfCrypt2";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";

        /// <summary>
        /// Both dependencies are stored as given, with no null checks.
        /// </summary>
        public PdfCryptEnginesController(IExternalProgramsService externalProgramsService, IDataProtector dataProtector)
        {
            _externalProgramsService = externalProgramsService;
            _dataProtector = dataProtector;
        }


        /// <summary>
        /// Filters the service's list to the PDFCrypt class by its class key; Get checks the same
        /// key on a single record. A null list is returned unprotected.
        /// </summary>
        [HttpGet]
        [Route("")]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access PDFCrypt engines [{PermissionClass}:{PermissionView}]")]
        public async Task<SellenorList<ExternalProgram>> GetAll(CancellationToken cancellationToken = default)
        {
            var result = await _externalProgramsService.GetAllAsync(EPPdfCrypt2.ClassSchema.ClassKey.Value, cancellationToken);
            result?.Protect(_dataProtector);
            return result;
        }

        [HttpGet]
        [Route("{id:long}")]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(Get), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access PDFCrypt engines [{PermissionClass}:{PermissionView}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"Requested pdfCrypt engine was not found")]
        public async Task<ExternalProgram> Get(long id, CancellationToken cancellationToken = default)
        {
            // Unlike GetAll, the service does not filter a single read by class, so a program of
            // another class is refused here, as GetAll leaves it out.
            var result = await _externalProgramsService.GetAsync(id, cancellationToken);
            // A null result skips the check and is returned as null; a found program of another
            // class raises ExceptionForbidden naming its schema and the requested id, e.g. id 42
            // gives "GET denied on <schema> with ID 42".
            if (result != null && result._ClassKey != EPPdfCrypt2.ClassSchema.ClassKey.Value)
                throw new ExceptionForbidden($"GET denied on {result._SchemaName} with ID {id}");
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// The literal route "template" cannot collide with {id:long}, since it is not an integer.
        /// The result is built by the service from the PDFCrypt class schema rather than loaded by
        /// id.
        /// </summary>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetTemplate), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access PDFCrypt engines [{PermissionClass}:{PermissionView}]")]
        [Route("template")]
        public async Task<ExternalProgram> GetTemplate()
        {
            var result = await _externalProgramsService.GetTemplate(EPPdfCrypt2.ClassSchema);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// The class schema travels with the posted body, so the service receives the PDFCrypt
        /// class alongside the client's data.
        /// </summary>
        [HttpPost]
        [WCActionAuthorize(nameof(Create), PermissionClass, Permission = PermissionCreate)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access the external program for PDFCrypt engines [{PermissionClass}:{PermissionCreate}]")]
        [Route("")]
        public async Task<ExternalProgram> Create([FromBody] ExternalProgram externalProgram, CancellationToken cancellationToken = default)
        {
            var result = await _externalProgramsService.CreateAsync(EPPdfCrypt2.ClassSchema, externalProgram, cancellationToken);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// Passes the route id and the posted program to the service and returns its result,
        /// protected when not null.
        /// </summary>
        [HttpPut]
        [WCActionAuthorize(nameof(Update), PermissionClass, Permission = PermissionEdit)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access the external program for PDFCrypt engine [{PermissionClass}:{PermissionEdit}]")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"External program for pdfCrypt engine to update was not found")]
        [Route("{id:long}")]
        public async Task<ExternalProgram> Update(long id, [FromBody] ExternalProgram externalProgram, CancellationToken cancellationToken = default)
        {
            var result = await _externalProgramsService.UpdateAsync(id, externalProgram, cancellationToken);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// Two actions share the name Delete and the authorization key nameof(Delete); Web API
        /// chooses between them by route. This one takes the empty route with a body of ids, the
        /// other takes {id:long}. The bulk result becomes the response through
        /// CreateResponseMessage.
        /// </summary>
        [HttpDelete]
        [WCActionAuthorize(nameof(Delete), PermissionClass, Permission = PermissionDelete)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete the external programs for PDFCrypt engine [{PermissionClass}:{PermissionDelete}]")]
        [Route("")]
        public async Task<HttpResponseMessage> Delete([FromBody] IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            var result = await _externalProgramsService.DeleteAsync(ids, cancellationToken);
            return result.CreateResponseMessage();
        }

        /// <summary>
        /// Returns Task, so success yields 204 No Content; not-found and still-referenced cases are
        /// left to the service to raise.
        /// </summary>
        [HttpDelete]
        [WCActionAuthorize(nameof(Delete), PermissionClass, Permission = PermissionDelete)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete the external program for PDFCrypt engine [{PermissionClass}:{PermissionDelete}]")]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"External program for PDFCrypt engine still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, $"External program for PDFCrypt engine to delete was not found")]
        [Route("{id:long}")]
        public async Task Delete(long id, CancellationToken cancellationToken = default)
        {
            await _externalProgramsService.DeleteAsync(id, cancellationToken);
        }

        /// <summary>
        /// Lists WinCert-class programs, selected by ClassName rather than the ClassKey.Value used
        /// in GetAll, and reduces them to reference objects. They are not protected, and access
        /// needs only the PDFCrypt View permission.
        /// </summary>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetWinCertEngines), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to get the WinCert Engines [{PermissionClass}:{PermissionView}]")]
        [Route("refs/wincert")]
        public async Task<IEnumerable<ExternalProgram.ReferenceObject>> GetWinCertEngines(CancellationToken cancellationToken = default)
        {
            return (await _externalProgramsService.GetAllAsync(TC.EPWinCert.ClassSchema.ClassName, cancellationToken)).AsReferenceObjects();
        }

        /// <summary>
        /// Same as the WinCert list, for KMS-class programs, under the same PDFCrypt View
        /// permission.
        /// </summary>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetKeyManagerEngines), PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [Route("refs/kms")]
        [SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to get the KeyManager Engines [{PermissionClass}:{PermissionView}]")]
        public async Task<IEnumerable<ExternalProgram.ReferenceObject>> GetKeyManagerEngines(CancellationToken cancellationToken = default)
        {
            return (await _externalProgramsService.GetAllAsync(TC.EPKMS.ClassSchema.ClassName, cancellationToken)).AsReferenceObjects();
        }
    }
}
