/*
 * Exposes a generic, schema-driven data editor over HTTP under api/tellavel/datagui/clerk. It can
 * list schemata, list the entities of a schema, read one entity, fetch a blank template, and
 * create, update or delete entities. Every action is a one-line pass-through to the injected
 * IDataGui, so lookup, validation and error handling happen there. The controller only maps routes
 * and verbs onto those calls. Entities travel as raw JSON strings in request bodies and responses,
 * not as typed objects.
 */
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Msx.Frontend.Webclient.DataGui;
using Swashbuckle.Swagger.Annotations;
using TC.Poco;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config.DataGui
{
    /// <summary>
    /// Attributes on the class apply to every action below. The writing endpoints also carry
    /// WCActionModifiesConfig.
    /// </summary>
    [WCDevModeOnlyClass]
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/datagui/clerk")]
    public class ClerkDataGuiController : ApiController
    {
        private const string SwaggerDisplayName = "DataGUI: Clerk";
        /// <summary>
        /// Set once in the constructor and only read afterwards.
        /// </summary>
        private readonly IDataGui _dataGui;

        public ClerkDataGuiController(IDataGui dataGui)
        {
            _dataGui = dataGui;
        }


        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
        public IEnumerable<RFLSchema> ListAllSchemata()
        {
            return _dataGui.ListAllSchemata();
        }

        /// <summary>
        /// Answers a GET with a single segment after the prefix. The same route with DELETE reaches
        /// DeleteEntitiesBySchema, so the verb decides which action runs.
        /// </summary>
        [Route("{schemaname}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
        public List<string> ListAllEntitiesBySchema(string schemaname)
        {
            return _dataGui.ListAllEntitiesBySchema(schemaname);
        }

        /// <summary>
        /// {id} has no route constraint but binds to a long, so a non-numeric second segment fails
        /// to bind. The literal 'template' segment of the route below takes precedence over this
        /// parameter segment.
        /// </summary>
        [Route("{schemaname}/{id}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested entity was not found")]
        public string GetEntityBySchemaAndId(string schemaname, long id)
        {
            return _dataGui.GetEntityBySchemaAndId(schemaname, id);
        }

        [Route("{schemaname}/template")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Schema was not found")]
        public string GetObjectTemplate(string schemaName)
        {
            return _dataGui.GetObjectTemplate(schemaName);
        }

        [WCActionModifiesConfig]
        [Route("{schemaname}")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Schema was not found")]
        public string CreateEntity(string schemaname, [FromBody] string jsonObjectAsString)
        {
            return _dataGui.CreateEntity(schemaname, jsonObjectAsString);
        }

        [WCActionModifiesConfig]
        [Route("{schemaname}/{id}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration or this entity [DevMode]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Schema or entity was not found")]
        public string UpdateEntity(string schemaname, long id, [FromBody] string jsonObjectAsString)
        {
            // The route id and the body are passed separately, and this controller does not
            // compare them.
            return _dataGui.UpdateEntity(schemaname, id, jsonObjectAsString);
        }

        [WCActionModifiesConfig]
        [Route("{schemaname}/{id}")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration or this entity [DevMode]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Schema or entity was not found")]
        public string DeleteEntity(string schemaname, long id)
        {
            return _dataGui.DeleteEntity(schemaname, id);
        }


        [WCActionModifiesConfig]
        [Route("{schemaname}")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Schema was not found")]
        public TCProcessingResult DeleteEntitiesBySchema(string schemaname, [FromBody] List<long> ids)
        {
            return _dataGui.DeleteEntitiesBySchema(schemaname, ids);
        }

    }
}
