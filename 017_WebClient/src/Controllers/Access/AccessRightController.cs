/*
 * Exposes create, read, update and delete endpoints for access rights under
 * api/tellavel/accessright. Each action forwards its route or body values to IAccessRightsService.
 * When a result comes back, the action runs the Protect extension on it with the injected
 * IDataProtector before returning it. Web API picks the HTTP verb from each method-name prefix
 * (Get, Post, Put, Delete), so Get, Put and Delete share the {id:long} route and differ only by
 * method. The service does every lookup and write, and the controller keeps no state between
 * requests.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ObjAccess.Poco;
using Swashbuckle.Swagger.Annotations;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Access
{
	[WCAuthorizeAll]
	[RoutePrefix("api/tellavel/accessright")]
	public class AccessRightController : ApiController
	{
		/// <summary>
		/// A single Swagger tag groups every action here under one heading in the generated docs;
		/// it must be const to be usable as an attribute argument.
		/// </summary>
		private const string OperationName = "Access right";

		private readonly IAccessRightsService _accessRightsService;
		private readonly IDataProtector _dataProtector;

		public AccessRightController(IAccessRightsService accessRightsService, IDataProtector dataProtector)
		{
			_accessRightsService = accessRightsService;
			_dataProtector = dataProtector;
		}

		/// Gets an AccessRight object.
		[CacheConfigLoad]
		[SwaggerOperation(Tags = new[] { OperationName })]
		[Route("{id:long}")]
		[SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to see this AccessRight")]
		[SwaggerResponse(HttpStatusCode.NotFound)]
		public async Task<AccessRight> Get(long id)
		{
			// The {id:long} constraint lets only Int64 segments reach this action; for example
			// .../accessright/42 binds id = 42, while .../accessright/abc matches no GET action at
			// all.
			var item = await _accessRightsService.GetAccessRightAsync(id);
			// The null-conditional call skips Protect when the service returns null, and null is
			// then returned unchanged.
			item?.Protect(_dataProtector);
			return item;
		}

        /// Gets the default AccessRight for a given schema.
        [CacheConfigLoad]
        [SwaggerOperation(Tags = new[] { OperationName })]
		[Route("default/{schemaname}")]
		[SwaggerResponse(HttpStatusCode.NotFound)]
		public async Task<AccessRight> GetDefaultAccessRight(string schemaname)
		{
			var item = await _accessRightsService.GetDefaultAccessRightAsync(schemaname);
			item?.Protect(_dataProtector);
			return item;
		}

        /// Gets all AccessRight objects using the provided Gemini ID value.
        [CacheConfigLoad]
        [Route("bygeminiid/{id}")]
		[SwaggerOperation(Tags = new[] { OperationName })]
		public async Task<System.Collections.Generic.IEnumerable<AccessRight>> GetByGeminiId([FromUri] string id)
		{
			// A route segment can't be empty, but an encoded blank such as %20 arrives as " " and
			// is rejected here before the service is called.
			if (string.IsNullOrWhiteSpace(id))
				throw new ExceptionBadRequest($"Invalid Gemini ID '{id}'!");

			var items = await _accessRightsService.GetAccessRightsByGeminiIdAsync(id);
			items?.Protect(_dataProtector);
			return items;
		}

		/// Creates a new user AccessRight object.
		[Route("{schemaname}")]
		[SwaggerOperation(Tags = new[] { OperationName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to create a AccessRight")]
		[SwaggerResponse(HttpStatusCode.NotFound, Description = "Schema for given name not found")]
		public async Task<AccessRight> Post(string schemaname, [FromBody]AccessRight value)
		{
			// schemaname comes from the URL and the AccessRight from the JSON body; the object the
			// service returns, not the one that was posted, is protected and sent back.
			var item = await _accessRightsService.CreateAccessRightAsync(schemaname, value);
			item?.Protect(_dataProtector);
			return item;
		}

		/// Updates a user AccessRight object.
		[Route("{id:long}")]
		[SwaggerOperation(Tags = new[] { OperationName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to change this AccessRight")]
		[SwaggerResponse(HttpStatusCode.NotFound)]
		public async Task<AccessRight> Put(long id, [FromBody]AccessRight value)
		{
			var item = await _accessRightsService.UpdateAccessRightAsync(id, value);
			item?.Protect(_dataProtector);
			return item;
		}

		/// Deletes a user AccessRight object.
		[Route("{id:long}")]
		[SwaggerOperation(Tags = new[] { OperationName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to delete this AccessRight")]
		[SwaggerResponse(HttpStatusCode.NotFound)]
		public async Task Delete(long id)
		{
			await _accessRightsService.DeleteAccessRight(id);
		}
	}
}
