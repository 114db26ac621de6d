using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

using MelvoRa.Msx.Frontend.Serializing;

using Swashbuckle.Swagger.Annotations;

using WebClient.Filters;
using WebClient.Filters.Auth;

using TC.Poco;

namespace WebClient.Controllers.Config.TrailerModule
{
    /// <summary>
    /// Api-Controller, um auf Trailer-Bilder der Datenbank zuzugreifen.
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/trailer/image")]
    public class TrailerImageController : ApiController
    {
        #region Constants

        /// <summary>
        /// Tag under which every action of this controller is grouped in the Swagger output.
        /// </summary>
        private const string SwaggerDisplayName = "Trailer images";
        /// <summary>
        /// Permission class for images. The Swagger forbidden texts repeat it literally, so a
        /// rename must update them.
        /// </summary>
        private const string PermissionClass = "Perm_TrailerImage";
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
        /// Erstellt eine neue Instanz der <see cref="TrailerImageController"/> Klasse.
        /// </summary>
        /// <param name="trailerImageServiceNew">
        /// Service, um auf Trailerbilder der Datenbank zuzugreifen.
        /// </param>
        /// <param name="dataProtector">
        /// Service, um Datenklassen zu schützen (Verhindern von Kreuzreferenzierungen)
        /// </param>
        public TrailerImageController(ITrailerImageService trailerImageServiceNew, IDataProtector dataProtector)
        {
            // Stored without a null check, so a missing registration surfaces only when an action
            // first uses it.
            _trailerImageServiceNew = trailerImageServiceNew;
            _dataProtector = dataProtector;
        }

        #endregion Constructor

        #region Application services

        /// <summary>
        /// Liest die Daten eines Trailerbildes.
        /// </summary>
        /// <param name="id">
        /// Schlüssel des Trailerbildes.
        /// </param>
        /// <returns>
        /// HTTP-Nachricht mit Bilddaten als Inhalt.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetData", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}/data")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer images [Perm_TrailerImage:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested trailer image was not found")]
        public async Task<HttpResponseMessage> GetData(long id)
        {
            // The service builds the full HTTP response with the image data, and it is passed
            // through unchanged. No Protect step applies because no model object is returned.
            return await _trailerImageServiceNew.GetDataAsync(id);
        }

        /// <summary>
        /// Liest die Trailerbilder anhand gegebener Filter. Werden keine Filter angegeben,
        /// werden alle Trailerbilder zurückgegeben.
        /// </summary>
        /// <param name="request">
        /// Argumente, um die zurückzugebenden Trailerbilder einzugrenzen.
        /// </param>
        /// <returns>
        /// Liste der Trailerbilder.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer images [Perm_TrailerImage:View]")]
        public async Task<SellenorList<TrailerImage>> GetAll([FromUri] PagedTrailerImageRequest request = null)
        {
            // A null request is forwarded as is and stands for "no filter".
            var result = await _trailerImageServiceNew.GetAllAsync(request);

            // Protection is skipped when the service returns null.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Liest ein spezielles Trailerbild.
        /// </summary>
        /// <param name="id">Schlüssel des Trailerbildes.</param>
        /// <returns></returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetSingle", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer images [Perm_TrailerImage:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested trailer image was not found")]
        public async Task<TrailerImage> GetSingle(long id)
        {
            // Ids are restricted to long by the route constraint before they reach here.
            var result = await _trailerImageServiceNew.GetAsync(id);

            // Only a non-null result is protected before it is returned.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Liest die Trailerbilder anhand gegebener Filter. Werden keine Filter angegeben,
        /// werden alle Trailerbilder zurückgegeben.
        /// </summary>
        /// <param name="schemaname"></param>
        /// <returns>
        /// Template für Trailerbilder.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetTemplate", PermissionClass, Permission = PermissionView)]
        [Route("template")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer images [Perm_TrailerImage:View]")]
        public async Task<TrailerImage> GetTemplate(string schemaname)
        {
            // The literal route "template" does not collide with "{id:long}". The schema name
            // comes from the query string and is forwarded without a check.
            var result = await _trailerImageServiceNew.GetTemplateAsync(schemaname);

            // The template is protected like any other returned image.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Erstellt ein Trailerbild.
        /// </summary>
        /// <param name="schemaname">
        /// Schemaname für den neuen Datensatz
        /// </param>
        /// <param name="image">
        /// Trailerbild, welches erstellt werden soll.
        /// </param>
        /// <returns>
        /// Trailebild, welches erstellt wurde
        /// </returns>
        [WCActionAuthorize("CreateSingle", PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route("{schemaname}")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer images [Perm_TrailerImage:Create]")]
        public async Task<TrailerImage> CreateSingle(string schemaname, [FromBody] TrailerImage image)
        {
            // The schema name is an unconstrained route segment, so any single path segment after
            // "image/" on a POST reaches this action.
            var result = await _trailerImageServiceNew.CreateAsync(schemaname, image);

            // Only the image returned by the service is protected.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Updatet ein Trailerbild.
        /// </summary>
        /// <param name="id">
        /// Eindeutiger Schlüssel des zu aktualisierenden Trailerbildes
        /// </param>
        /// <param name="image">
        /// Trailerbild mit aktualisierten Daten
        /// </param>
        /// <returns>
        /// Überarbeitetes Trailerbildes.
        /// </returns>
        [WCActionAuthorize("UpdateSingle", PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer images [Perm_TrailerImage:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer image to update was not found")]
        public async Task<TrailerImage> UpdateSingle(long id, [FromBody] TrailerImage image)
        {
            // The route id and the body are both forwarded, and the service decides how they
            // relate.
            var result = await _trailerImageServiceNew.UpdateAsync(id, image);

            // Protect is skipped when the service returns null.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Löscht mehrere Trailerbilder.
        /// </summary>
        /// <param name="ids">
        /// Schlüssel der zu löschenden Trailerbildie.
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
            "Not allowed to access trailer images [Perm_TrailerImage:Delete]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody]IEnumerable<long>ids)
        {
            // This action maps to HTTP DELETE only through its "Delete" name prefix. The service
            // result becomes the response.
            return (await _trailerImageServiceNew.DeleteAsync(ids)).CreateResponseMessage();
        }

        /// <summary>
        /// Löscht ein Trailerbild.
        /// </summary>
        /// <param name="id">Schlüssel des zu löschenden Trailerbildes.</param>
        [WCActionAuthorize("DeleteSingle", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer images [Perm_TrailerImage:Delete]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Trailer image still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer image to delete was not found")]
        public async Task DeleteSingle(long id)
        {
            // This action relies on the "Delete" name prefix for its verb and returns no body.
            await _trailerImageServiceNew.DeleteAsync(id);
        }

        #endregion Application services

        #region Private fields

        /// <summary>
        /// Set once in the constructor and used by every action.
        /// </summary>
        private readonly ITrailerImageService _trailerImageServiceNew;
        private readonly IDataProtector _dataProtector;

        #endregion Private fields
    }
}
