using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Webclient;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Extensions;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

using MelvoRa.Msx.Frontend.Serializing;

using Swashbuckle.Swagger.Annotations;

using WebClient.Filters;
using WebClient.Filters.Auth;

using TC.Poco;
using OBDALIA.Poco;

namespace WebClient.Controllers.Config.TrailerModule
{
    /// <summary>
    /// Api-Controller, um auf Logon-Trailerdokumente zuzugreifen.
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/trailer/document")]
    public class TrailerDocumentController : ApiController
    {
        #region Constants

        /// <summary>
        /// Tag under which every action of this controller is grouped in the Swagger output.
        /// </summary>
        private const string SwaggerDisplayName = "Trailer documents";
        /// <summary>
        /// Permission class checked by every WCActionAuthorize attribute below. The Swagger
        /// forbidden texts repeat it literally, so a rename must update those strings too.
        /// </summary>
        private const string PermissionClass = "Perm_TrailerDocument";
        /// <summary>
        /// Permission names combined with PermissionClass. View covers the list, single read and
        /// body endpoints.
        /// </summary>
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";

        #endregion Constants

        #region Constructor

        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="TrailerDocumentController"/> Klasse.
        /// </summary>
        /// <param name="mimeTypeResolver">
        /// Mime-Type-Ermittler.
        /// </param>
        /// <param name="trailerDocumentService">
        /// Service, um auf Logon-Trailerdokumente der Datenbank zuzugreifen.
        /// </param>
        /// <param name="dataProtector">
        /// Service, um Datenklassen zu schützen (Verhindern von Kreuzreferenzierungen)
        /// </param>
        public TrailerDocumentController(IMimeTypeResolver mimeTypeResolver, ITrailerDocumentService trailerDocumentService, IDataProtector dataProtector)
        {
            // Dependencies are supplied through the constructor and stored without a null check,
            // so a missing registration only fails when an action first uses it.
            _mimeTypeResolver = mimeTypeResolver;
            _trailerDocumentService = trailerDocumentService;
            _dataProtector = dataProtector;
        }

        #endregion Constructor

        #region Application services

        /// <summary>
        /// Liest die Trailerdokumente anhand gegebener Filter. Werden keine Filter angegeben,
        /// werden alle Trailerdokumente zurückgegeben.
        /// </summary>
        /// <param name="request">
        /// Argumente, um die zurückzugebenden Trailerdokumente einzugrenzen.
        /// </param>
        /// <returns>
        /// Liste der Trailerdokumente.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, 
            "Not allowed to access trailer documents [Perm_TrailerDocument:View]")]
        public async Task<SellenorListTotal<TrailerDocument>> GetAll([FromUri] PagedTrailerDocumentRequest request = null)
        {
            // A null request is passed on unchanged, which the service is documented to treat as
            // "no filter, return all".
            var result = await _trailerDocumentService.GetAllAsync(request);

            // Protection runs only on a non-null result. A null from the service goes back to the
            // caller as is.
            result?.Protect(_dataProtector);

            // The result is returned only after Protect, so the client never receives unprotected
            // data from this action.
            return result;
        }

        /// <summary>
        /// Liest einen Trailer-Dokument.
        /// </summary>
        /// <param name="id">
        /// Schlüssel des Trailerdokuments.
        /// </param>
        /// <param name="override">
        /// Option die das Verhalten beim l adend der Trailerdatei beeinflussen
        /// </param>
        /// <returns>
        /// Trailerdokument
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetSingle", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer documents [Perm_TrailerDocument:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested trailer document was not found")]
        public async Task<TrailerDocument> GetSingle(long id, OverrideOption? @override = null)
        {
            // The override option is optional and is forwarded as null when the query omits it.
            var result = await _trailerDocumentService.GetAsync(id, @override);

            // Protect is applied before returning, as in every other action that returns model
            // data.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Erstellt ein Trailerdokument.
        /// </summary>
        /// <param name="doc">
        /// Trailerdokument, welchee gespeichert werden soll.
        /// </param>
        /// <returns>
        /// Trailerdokument
        /// </returns>
        [WCActionAuthorize("CreateSingle", PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer documents [Perm_TrailerDocument:Create]")]
        public async Task<TrailerDocument> CreateSingle([FromBody] TrailerDocument doc)
        {
            // The posted document goes straight to the service. This action does no validation of
            // its own.
            var result = await _trailerDocumentService.CreateAsync(doc);

            // Only the document returned by the service is protected, not the posted one.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Updatet ein Trailerdokument.
        /// </summary>
        /// <param name="id">
        /// Eindeutiger Schlüssel des zu aktualisierenden Trailerdokumentes
        /// </param>
        /// <param name="doc">
        /// Trailerdokument mit aktualisierten Daten.
        /// </param>
        /// <returns>
        /// Überarbeitetes Trailerdokument.
        /// </returns>
        [WCActionAuthorize("UpdateSingle", PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to update trailer documents [Perm_TrailerDocument:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, 
            "Trailer document to update was not found")]
        public async Task<TrailerDocument> UpdateSingle(long id, [FromBody] TrailerDocument doc)
        {
            // The id comes from the route and the document from the body. Both are handed to the
            // service, which decides how they relate.
            var result = await _trailerDocumentService.UpdateAsync(id, doc);

            // Protect is skipped when the service returns null.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Setzt den Status (Aktiv oder nicht aktiv) eines oder mehrerer Trailerdokument-Einträge.
        /// </summary>
        /// <param name="docs">
        /// Liste von Trailerdokumenten, dessen Status aktualisiert werden soll.
        /// </param>
        /// <returns>
        /// Refektierte Liste der Trailerdokumente mit aktualisiertem Status.
        /// </returns>
        [WCActionAuthorize("SetActive", PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("setActive")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to update trailer documents [Perm_TrailerDocument:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, 
            "Trailer document to update was not found")]
        public async Task<SellenorList<TrailerDocument4SetActive>> SetActive([FromBody]List<TrailerDocument4SetActive>docs)
        {
            // The literal segment "setActive" cannot clash with "{id:long}", because the long
            // constraint rejects non-numeric segments. Activating and deactivating need Edit, not
            // a separate permission.
            var result = await _trailerDocumentService.SetActiveAsync(docs);

            // Protect runs on the whole returned list, and only when it is non-null.
            result?.Protect(_dataProtector);

            return result;
        }


        /// <summary>
        /// Löscht mehrere Trailerdokumente.
        /// </summary>
        /// <param name="ids">
        /// Schlüssel der zu löschenden Trailerdokumente.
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
            "Not allowed to access trailer documents [Perm_TrailerDocument:Delete]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody]IEnumerable<long>ids)
        {
            // This action has no verb attribute. ASP.NET Web API maps it to HTTP DELETE because
            // the method name starts with "Delete", so renaming it changes the verb. The service
            // result is turned into the HTTP response carrying the deleted count and failed
            // entries.
            return (await _trailerDocumentService.DeleteAsync(ids)).CreateResponseMessage();
        }

        /// <summary>
        /// Löscht ein Trailerdokument.
        /// </summary>
        /// <param name="id">Schlüssel des zu löschenden Trailerdokumentes</param>
        [WCActionAuthorize("DeleteSingle", PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer documents [Perm_TrailerDocument:Delete]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Trailer document still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer document to delete was not found")]
        public async Task DeleteSingle(long id)
        {
            // This action also relies on the "Delete" name prefix for its HTTP verb. It returns no
            // body, so success is reported only through the status code.
            await _trailerDocumentService.DeleteAsync(id);
        }

        /// <summary>
        /// Liest den HTML-Text eines Trailerdokumentes in die Antwort.
        /// </summary>
        /// <param name="id">Schlüssel des Trailerdokumentes.</param>
        /// <param name="resolveImages">
        /// Flag, ob der Text aufgelößt werden soll, um Verweise auf Webressourcen aufzulösen.
        /// </param>
        /// <returns>
        /// HTTP-Antwort mit HTML-Text als Inhalt.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetData", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}/html")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer documents [Perm_TrailerDocument:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested trailer document was not found")]
        public async Task<HttpResponseMessage> GetHtmlData(long id, bool resolveImages = false)
        {
            // "body.html" is passed to the mime resolver together with the text as the name of the
            // returned content. With resolveImages true, the service resolves references to web
            // resources in the text.
            return ResponseHelper.RespondTextData(await _trailerDocumentService.GetHtmlDataAsync(id, resolveImages), @"body.html", _mimeTypeResolver);
        }

        /// <summary>
        /// Liest den Text eines Trailerdokumentes in die Antwort.
        /// </summary>
        /// <param name="id">Schlüssel des Trailerdokumentes.</param>
        /// <returns>HTTP-Antwort mit Text als Inhalt.</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetData", PermissionClass, Permission = PermissionView)]
        [Route("{id:long}/text")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to access trailer documents [Perm_TrailerDocument:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested trailer document was not found")]
        public async Task<HttpResponseMessage> GetTextData(long id)
        {
            // Same as the HTML body, but with the name "body.txt" for plain text.
            return ResponseHelper.RespondTextData(await _trailerDocumentService.GetTextDataAsync(id), @"body.txt", _mimeTypeResolver);
        }

        /// <summary>
        /// Liest die Trailer Datenpools 
        /// </summary>
        /// <returns>
        /// IEnumarable with Trailer-Datenquellen
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetDataSources", PermissionClass, Permission = PermissionEdit)]
        [Route("datasources")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to get Trailer data sources [Perm_TrailerDocument:Edit]")]
        public async Task<IEnumerable<TrailerDataSource4Document>> GetDataSources()
        {
            // Unlike the other reads, listing data sources needs the Edit permission, not View.
            var res = await _trailerDocumentService.GetDataSourcesAsync();
            // Protect is applied only when the service returned a list.
            res?.Protect(_dataProtector);
            return res;
        }

        #endregion Application services

        #region Private fields

        /// <summary>
        /// Set once in the constructor and shared by every action of a controller instance.
        /// </summary>
        private readonly IMimeTypeResolver _mimeTypeResolver;
        private readonly ITrailerDocumentService _trailerDocumentService;
        private readonly IDataProtector _dataProtector;

        #endregion Private fields
    }
}
