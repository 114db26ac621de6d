using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

using Swashbuckle.Swagger.Annotations;

using WebClient.Filters;
using WebClient.Filters.Auth;

using TC.Poco;

namespace WebClient.Controllers.Config.TrailerModule
{
    /// <summary>
    /// Api-Controller, um auf Trailer-Bildkategorien der Datenbank via Webclient zuzugreifen.
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/trailer/category/image")]
    public class TrailerImageCategoryController : ApiController
    {
        #region Constants

        /// <summary>
        /// Tag under which every action of this controller is grouped in the Swagger output.
        /// </summary>
        private const string SwaggerDisplayName = "Trailer image categories";
        /// <summary>
        /// Permission class for image categories, kept separate from the document and image
        /// classes. The Swagger forbidden texts repeat it literally.
        /// </summary>
        private const string PermissionClass = "Perm_TrailerImageCategory";
        /// <summary>
        /// Permission names combined with PermissionClass in the WCActionAuthorize attributes.
        /// </summary>
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";
        #endregion Constants

        #region Constructor

        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="TrailerImageCategoryController"/> Klasse.
        /// </summary>
        /// <param name="trailerImageCategoryService">
        /// Service, um Bildkategorien des Trailers der Datenbank zuzugreifen.
        /// </param>
        /// <param name="dataProtector">
        /// Service, um Datenklassen zu schützen (Verhindern von Kreuzreferenzierungen)
        /// </param>
        public TrailerImageCategoryController(ITrailerImageCategoryService trailerImageCategoryService, IDataProtector dataProtector)
        {
            // Stored without a null check, so a missing registration surfaces only when an action
            // first uses it.
            _trailerImageCategoryService = trailerImageCategoryService;
            _dataProtector = dataProtector;
        }

        #endregion Constructor

        #region Application services

        /// <summary>
        /// Liest alle Bildkategorien. 
        /// </summary>
        /// <returns>
        /// Liste mit allen von den Trailer verwendeten Bildkategorien.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer image categories [Perm_TrailerImageCategory:View]")]
        public async Task<SellenorList<TrailerImageCategory>> GetAll()
        {
            // GetAll takes no filter, so every category is always returned in one list.
            var result = await _trailerImageCategoryService.GetAllAsync();

            // Protection is skipped when the service returns null.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Liest eine spezielle Trailerbildkategorie.
        /// </summary>
        /// <param name="id">Schlüssel der Trailerbildkategorie.</param>
        /// <returns></returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetSingle", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer images [Perm_TrailerImageCategory:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested trailer image was not found")]
        public async Task<TrailerImageCategory> GetSingle(long id)
        {
            // Non-numeric ids never reach this action, because the long route constraint rejects
            // them.
            var result = await _trailerImageCategoryService.GetAsync(id);

            // Only a non-null result is protected before it is returned.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Erstellt eine Trailerbildkategorie in der Datenbank.
        /// </summary>
        /// <param name="cat">
        /// Trailerbildkategorie, welcher gespeichert werden soll.
        /// </param>
        /// <returns>
        /// Gespeicherte Trailerbildkategorie
        /// </returns>
        [WCActionAuthorize("CreateSingle", PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer image categories [Perm_TrailerImageCategory:Create]")]
        public async Task<TrailerImageCategory> CreateSingle([FromBody] TrailerImageCategory cat)
        {
            // The posted category is forwarded unvalidated. Only the returned instance is
            // protected.
            var result = await _trailerImageCategoryService.CreateAsync(cat);

            // Protect is skipped when the service returns null.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Updatet eine Trailerbildkategorie.
        /// </summary>
        /// <param name="id">
        /// Eindeutiger Schlüssel der zu aktualisierenden Trailerbildkategorie
        /// </param>
        /// <param name="cat">
        /// Bildkategorie des Trailer mit aktualisierten Daten
        /// </param>
        /// <returns>
        /// Überarbeitete Bildkategorie des Trailer.
        /// </returns>
        [WCActionAuthorize("UpdateSingle", PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer image categories [Perm_TrailerImageCategory:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer image category to update was not found")]
        public async Task<TrailerImageCategory> UpdateSingle(long id, [FromBody] TrailerImageCategory cat)
        {
            // The route id and the body are both forwarded, and the service decides how they
            // relate.
            var result = await _trailerImageCategoryService.UpdateAsync(id, cat);

            // Protect is skipped when the service returns null.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Löscht mehrere Trailerbildkategorien.
        /// </summary>
        /// <param name="ids">
        /// Schlüssel der zu löschenden Trailerbildkategorien.
        /// </param>
        /// <returns>
        /// Ergebnisobjekt mit Anzahl erfolgreich gelöschter Einträge sowie Einträgen, deren
        /// Löschung fehlgeschlagen ist.
        /// </returns>
        [WCActionAuthorize("DeleteMulti", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer image categories [Perm_TrailerImageCategory:Delete]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody]IEnumerable<long>ids)
        {
            // This action has no verb attribute and maps to HTTP DELETE only through its "Delete"
            // name prefix. The service result is converted into the response.
            return (await _trailerImageCategoryService.DeleteAsync(ids)).CreateResponseMessage();
        }

        /// <summary>
        /// Löscht eine Trailerbildkategorie.
        /// </summary>
        /// <param name="id">Schlüssel der zu löschenden Trailerbildkategorie.</param>
        [WCActionAuthorize("DeleteSingle", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer image categories [Perm_TrailerImageCategory:Delete]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer image category to delete was not found")]
        public async Task DeleteSingle(long id)
        {
            // This action relies on the "Delete" name prefix for its verb and returns no body.
            await _trailerImageCategoryService.DeleteAsync(id);
        }

        #endregion Application services

        #region Private fields

        /// <summary>
        /// Set once in the constructor and used by every action.
        /// </summary>
        private readonly ITrailerImageCategoryService _trailerImageCategoryService;
        private readonly IDataProtector _dataProtector;

        #endregion Private fields
    }
}
