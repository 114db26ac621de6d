/*
 * Serves an HTTP API under api/tellavel/datagui/toolconfiguration for listing schemata, listing or
 * reading a schema's entities, fetching an object template, and creating, updating or deleting
 * entities. Every action forwards its arguments unchanged to the injected IDataGui and returns the
 * result. The controller holds no logic of its own. Authorization here uses WCAuthorizeByType with
 * TokenType.Config, and WCActionModifiesConfig marks the four writing actions.
 */
using System.Collections.Generic;
using System.Net;
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Msx.Frontend.Webclient.DataGui;
using Swashbuckle.Swagger.Annotations;
using System.Web.Http;
using WebClient.Filters.Auth;
using TC.Poco;
using static ObjAccess.Root;

namespace WebClient.Controllers.Config.DataGui
{
	/// <summary>
	/// These class-level filters cover every action. The route templates below are appended to this
	/// prefix.
	/// </summary>
	[WCAuthorizeByType(TokenType.Config)]
	[WCDevModeOnlyClass]
	[RoutePrefix("api/tellavel/datagui/toolconfiguration")]
	public class ToolConfigurationDataGuiController : ApiController
	{
		/// <summary>
		/// Assigned only in the constructor; a subclass reuses it through the base constructor
		/// call.
		/// </summary>
		private readonly IDataGui _dataGui;
		private const string SwaggerDisplayName = "DataGUI: ToolConfiguration";

		public ToolConfigurationDataGuiController(IDataGui dataGui)
		{
			_dataGui = dataGui;
		}

		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
		[Route("")]
		[HttpGet]
		public IEnumerable<RFLSchema> ListAllSchemata()
		{
			return _dataGui.ListAllSchemata();
		}

		/// <summary>
		/// GET, POST and DELETE all use "{schemaname}", so the verb alone decides whether a request
		/// lists, creates or bulk-deletes.
		/// </summary>
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
		[Route("{schemaname}")]
		[HttpGet]
		public List<string> ListAllEntitiesBySchema(string schemaname)
		{
			return _dataGui.ListAllEntitiesBySchema(schemaname);
		}

		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Requested entity was not found")]
		[Route("{schemaname}/{id}")]
		[HttpGet]
		public string GetEntityBySchemaAndId(string schemaname, long id)
		{
			return _dataGui.GetEntityBySchemaAndId(schemaname, id);
		}

		/// <summary>
		/// The literal "template" segment outranks the {id} parameter in attribute routing, so this
		/// action wins for .../{schemaname}/template. schemaName still binds to {schemaname}
		/// because route value names are compared regardless of case.
		/// </summary>
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Schema was not found")]
		[Route("{schemaname}/template")]
		[HttpGet]
		public string GetObjectTemplate(string schemaName)
		{
			return _dataGui.GetObjectTemplate(schemaName);
		}

		/// <summary>
		/// The JSON arrives as a string bound from the body and is passed to the service exactly as
		/// received.
		/// </summary>
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Schema was not found")]
		[WCActionModifiesConfig]
		[Route("{schemaname}")]
		[HttpPost]
		public string CreateEntity(string schemaname, [FromBody] string jsonObjectAsString)
		{
			return _dataGui.CreateEntity(schemaname, jsonObjectAsString);
		}

		/// <summary>
		/// This action shares its route with the GET and DELETE for a single entity; the PUT verb
		/// selects it. Both the URL id and the body string are forwarded.
		/// </summary>
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration or this entity [DevMode]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Schema or entity was not found")]
		[WCActionModifiesConfig]
		[Route("{schemaname}/{id}")]
		[HttpPut]
		public string UpdateEntity(string schemaname, long id, [FromBody] string jsonObjectAsString)
		{
			return _dataGui.UpdateEntity(schemaname, id, jsonObjectAsString);
		}

		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration or this entity [DevMode]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Schema or entity was not found")]
		[WCActionModifiesConfig]
		[Route("{schemaname}/{id}")]
		[HttpDelete]
		public string DeleteEntity(string schemaname, long id)
		{
			return _dataGui.DeleteEntity(schemaname, id);
		}

		/// <summary>
		/// The ids come from the DELETE request body, for example [3,7]; the service's
		/// TCProcessingResult is returned instead of a string.
		/// </summary>
		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Schema was not found")]
		[WCActionModifiesConfig]
		[Route("{schemaname}")]
		[HttpDelete]
		public TCProcessingResult DeleteEntitiesBySchema(string schemaname, [FromBody] List<long> ids)
		{
			return _dataGui.DeleteEntitiesBySchema(schemaname, ids);
		}
	}
}
