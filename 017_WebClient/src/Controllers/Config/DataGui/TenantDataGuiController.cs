/*
 * Serves an HTTP API under api/tellavel/datagui/tenant for listing schemata, listing or reading a
 * schema's entities, fetching an object template, and creating, updating or deleting entities.
 * Each action passes its route and body values straight to the injected IDataGui and returns that
 * result. Any lookup, validation or not-found handling therefore happens in the service. The class
 * attributes cover all eight actions, and WCActionModifiesConfig marks only the four that write.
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
	/// Because these filters sit on the class, they apply to every action below, and each Route
	/// template is relative to this prefix.
	/// </summary>
	[WCAuthorizeMaster]
	[WCDevModeOnlyClass]
	[RoutePrefix("api/tellavel/datagui/tenant")]
	public class TenantDataGuiController : ApiController
	{
		private const string SwaggerDisplayName = "DataGUI: Tenant";
		/// <summary>
		/// This is the controller's only state. It is set once by the constructor, so each request
		/// depends only on this service.
		/// </summary>
		private readonly IDataGui _dataGui;

		public TenantDataGuiController(IDataGui dataGui)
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

		[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access configuration [DevMode]")]
		[Route("{schemaname}")]
		[HttpGet]
		public List<string> ListAllEntitiesBySchema(string schemaname)
		{
			return _dataGui.ListAllEntitiesBySchema(schemaname);
		}

		/// <summary>
		/// id binds as a long, so GET .../tenant/orders/42 passes schemaname "orders" and id 42 to
		/// the service.
		/// </summary>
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
		/// Attribute routing ranks the literal segment "template" above the {id} parameter, so GET
		/// .../{schemaname}/template reaches this action. The parameter is named schemaName, but it
		/// still binds to {schemaname} because route value names match regardless of case.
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
		/// The request body is bound to a string by the media-type formatter and handed on
		/// unchanged; this controller neither parses nor checks it.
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
		/// A DELETE on the bare schema route with an id list in the body, such as [3,7], removes
		/// several entities at once. Unlike the other writes, it returns a TCProcessingResult
		/// instead of a string.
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
