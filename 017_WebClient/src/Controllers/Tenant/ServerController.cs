using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Administration;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters.Auth;
using WebClient.Filters;
using TNT.Poco;
using Server = TNT.Poco.Server;
using MelvoRa.Msx.Frontend.Webclient.Data;
using ObjAccess.Poco;
using MelvoRa.Msx.Frontend.Serializing;

namespace WebClient.Controllers.Tenant
{
	/// <summary>
	/// This controller is for listing and administrating tenants (only for multi-tenant environments).
	/// </summary>
	[WCAuthorizeMasterOnly]
	[RoutePrefix("api/tellavel/tenant/server")]
	public class ServerController : ApiController
	{
		#region parameters
		/// <summary>
		/// This is the single Swagger tag shared by every action here, so all of them are grouped
		/// under one heading in the generated documentation.
		/// </summary>
		private const string SwaggerDisplayName = "Multi tenant - Server";

		/// <summary>
		/// The permission constants are used twice per action: in the WCActionAuthorize check and
		/// in the Forbidden text shown in Swagger. Changing a value changes the enforced permission
		/// and its documentation together.
		/// </summary>
		private const string PermissionClass = "Perm_TNT_Server";
		private const string PermissionView = "View";
		private const string PermissionCreate = "Create";
		private const string PermissionEdit = "Edit";
		private const string PermissionDelete = "Delete";
		private const string PermissionProvision = "Provision";
		private const string PermissionDeploy = "Deploy";
		private const string PermissionImpersonate = "Impersonate";
		#endregion

		/// <summary>
		/// These are supplied through the constructor and not checked for null. A missing
		/// dependency therefore shows up only when the first action that uses it runs.
		/// </summary>
		private readonly IServerManager _serverManager;
		private readonly IMimeTypeResolver _mimeTypeResolver;
		/// <summary>
		/// Every action that returns Server or state-change models passes this protector to Protect
		/// before returning.
		/// </summary>
		private readonly IDataProtector _dataProtector;

		/// <summary>
		/// Constructor for <see cref="ServerController"/>
		/// </summary>
		/// <param name="serverManager"></param>
		/// <param name="mimeTypeResolver"></param>
		/// <param name="dataProtector"></param>
		public ServerController(IServerManager serverManager, IMimeTypeResolver mimeTypeResolver, IDataProtector dataProtector)
		{
			_serverManager = serverManager;
			_mimeTypeResolver = mimeTypeResolver;
			_dataProtector = dataProtector;
		}

		#region para GET
		/// <summary>
		/// Get a list of all servers.
		/// </summary>
		/// <returns></returns>
		[CacheConfigLoad]
		[WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
		[Route("")]
		[HttpGet]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access servers [{PermissionClass}:{PermissionView}]")]
		public SellenorList<Server> GetAll()
		{
			// GetAll and GetSingle also carry [CacheConfigLoad], which the write actions do not.
			SellenorList<Server> list = _serverManager.GetAll();
			// Protect runs before the list is returned, so data protection is applied before Web
			// API serializes the response. The null-conditional call lets a null result from the
			// manager pass through unchanged instead of throwing here.
			list?.Protect(_dataProtector);
			return list;
		}

		/// <summary>
		/// Get a single server by id.
		/// </summary>
		/// <param name="id">The id of the server to get.</param>
		/// <returns></returns>
		[CacheConfigLoad]
		[WCActionAuthorize("GetSingle", PermissionClass, Permission = PermissionView)]
		[Route("{id:long}")]
		[HttpGet]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access servers [{PermissionClass}:{PermissionView}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Requested server was not found")]
		public Server GetSingle(long id)
		{
			// The declared NotFound response is not produced in this method. A missing server
			// either comes back as null from the manager or is signalled by the manager itself,
			// and a null is returned without calling Protect.
			Server poco = _serverManager.GetSingle(id);
			poco?.Protect(_dataProtector);
			return poco;
		}
		#endregion

		#region para POST
		/// <summary>
		/// Creates a new server.
		/// </summary>
		/// <param name="poco"></param>
		/// <returns></returns>
		[WCActionAuthorize("CreateSingle", PermissionClass, Permission = PermissionCreate)]
		[Route("")]
		[HttpPost]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to create servers [{PermissionClass}:{PermissionCreate}]")]
		public Server CreateSingle([FromBody]ServerForCreation poco)
		{
			// The input type ServerForCreation differs from the returned Server, and only the
			// returned object is protected.
			Server newpoco = _serverManager.CreateSingle(poco);
			newpoco?.Protect(_dataProtector);
			return newpoco;
		}

		/// <summary>
		/// Creates a new server. and provision it.
		/// </summary>
		/// <param name="poco"></param>
		/// <returns></returns>
		[WCActionAuthorize("CreateSingleProvisioned", PermissionClass, Permission = PermissionProvision)]
		[Route("createandprovision")]
		[HttpPost]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to create and provision servers [{PermissionClass}:{PermissionProvision}]")]
		public HttpResponseMessage CreateSingleProvisioned([FromBody]ServerForCreation poco)
		{
			// The manager's HttpResponseMessage is returned as is. Unlike CreateSingle, no Protect
			// call runs here, so the body is whatever the manager put into it.
			return _serverManager.CreateSingleProvisioned(poco);
		}
		#endregion

		#region para PUT
		/// <summary>
		/// Updates a single server.
		/// </summary>
		/// <param name="id">The id of the server to update.</param>
		/// <param name="tnt"></param>
		/// <returns></returns>
		[WCActionAuthorize("UpdateSingle", PermissionClass, Permission = PermissionEdit)]
		[Route("{id:long}")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to update servers [{PermissionClass}:{PermissionEdit}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to update was not found")]
		public Server UpdateSingle(long id, [FromBody]Server tnt)
		{
			// The route id and the body object are passed separately. Any agreement between the
			// two is left to the manager.
			Server newpoco = _serverManager.UpdateSingle(id, tnt);
			newpoco?.Protect(_dataProtector);
			return newpoco;
		}
		#endregion

		#region para DELETE
		/// <summary>
		/// Deletes a single server.
		/// </summary>
		/// <param name="id">The id of the server to delete.</param>
		/// <param name="force">Rather to force deletion even when still being provisioned.</param>
		/// <param name="remove_data"></param>
		[WCActionAuthorize("DeleteSingle", PermissionClass, Permission = PermissionDelete)]
		[Route("{id:long}")]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete servers [{PermissionClass}:{PermissionDelete}]")]
		[SwaggerResponse(HttpStatusCode.PreconditionFailed, "Server still provisioned")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to delete was not found")]
		public void DeleteSingle(long id, bool force = false, bool remove_data = false)
		{
			// This action has no verb attribute, so Web API selects it for DELETE by its "Delete"
			// name prefix. Renaming the method without adding [HttpDelete] would change which
			// verbs reach it. The force and remove_data flags are simple types without [FromBody],
			// so they bind from the query string and default to false when absent.
			_serverManager.DeleteSingle(id, force, remove_data);
		}

		/// <summary>
		/// Deletes multiple servers.
		/// </summary>
		/// <param name="ids"></param>
		/// <param name="force">Rather to force deletion even when still being provisioned.</param>
		/// <param name="remove_data"></param>
		/// <returns></returns>
		[WCActionAuthorize("DeleteMulti", PermissionClass, Permission = PermissionDelete)]
		[Route("")]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete servers [{PermissionClass}:{PermissionDelete}]")]
		[SwaggerResponse(HttpStatusCode.PreconditionFailed, "Server still provisioned")]
		public HttpResponseMessage DeleteMulti([FromBody]IEnumerable<long> ids, bool force = false, bool remove_data = false)
		{
			// The same name-prefix rule makes this answer DELETE on the bare prefix, which it
			// shares with GetAll (GET) and CreateSingle (POST). The ids come from the body, and
			// the manager's result is turned into the response by CreateResponseMessage rather
			// than returned as a model.
			return _serverManager.DeleteMulti(ids, force, remove_data).CreateResponseMessage();
		}
		#endregion

		#region para other PUT
		/// <summary>
		/// Provision a single server.
		/// </summary>
		/// <param name="id">The id of the server to provision.</param>
		/// <param name="reset"></param>
		/// <returns></returns>
		[WCActionAuthorize("ProvisionSingle", PermissionClass, Permission = PermissionProvision)]
		[Route("{id:long}/provision")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to provision servers [{PermissionClass}:{PermissionProvision}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to provision was not found")]
		public Server ProvisionSingle(long id, bool reset = false)
		{
			// The reset flag binds from the query string and defaults to false.
			Server poco = _serverManager.ProvisionSingle(id, reset);
			poco?.Protect(_dataProtector);
			return poco;
		}

		/// <summary>
		/// Provision multiple servers.
		/// </summary>
		/// <param name="server_ids">The ids of the servers to provision.</param>
		/// <param name="reset"></param>
		/// <returns></returns>
		[WCActionAuthorize("ProvisionMulti", PermissionClass, Permission = PermissionProvision)]
		[Route("provision")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to provision servers [{PermissionClass}:{PermissionProvision}]")]
		public SellenorList<ServerForStateChange> ProvisionMulti([FromBody]List<long> server_ids, bool reset = false)
		{
			// The server ids come from the body, and reset applies to all of them at once.
			SellenorList<ServerForStateChange> res = _serverManager.ProvisionMulti(server_ids, reset);
			res?.Protect(_dataProtector);
			return res;
		}
		#endregion

		#region para other PUT
		/// <summary>
		/// Deploy tenants to a single server.
		/// </summary>
		/// <param name="id">The id of the server to deploy tenants to.</param>
		/// <param name="tenant_ids"></param>
		/// <param name="verbose">On true, all messages from server deployment to any tenant database are send back.</param>
		/// <param name="waittime_s">Wait timeout for messages from back-end server (in seconds). Needs verbose = true. </param>
		/// <returns></returns>
		[WCActionAuthorize("DeploySingle", PermissionClass, Permission = PermissionDeploy)]
		[Route("{id:long}/deploy")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to deploy tenants to a server [{PermissionClass}:{PermissionDeploy}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to deploy to was not found")]
		public HttpResponseMessage DeploySingle(long id, [FromBody] List<long> tenant_ids, bool verbose = false, int waittime_s = -1)
		{
			// The base URI of the incoming request is passed on, so the result depends on the
			// address the caller used to reach this API. The tenant ids bind from the body, while
			// verbose and waittime_s bind from the query string. The default of -1 for waittime_s
			// is forwarded untouched, and its meaning lies with the manager.
			return _serverManager.DeploySingle(id, tenant_ids, Request.GetBaseUri(), verbose, waittime_s);
		}

		/// <summary>
		/// Deploy tenants to all online servers.
		/// </summary>
		/// <param name="server_ids">The ids of the servers to deploy tenants to.</param>
		/// <param name="verbose">On true, all messages from server deployment to any tenant database are send back.</param>
		/// <param name="waittime_s">Wait timeout for messages from back-end server (in seconds). Needs verbose = true. </param>
		/// <returns></returns>
		[WCActionAuthorize("DeployMulti", PermissionClass, Permission = PermissionDeploy)]
		[Route("deploy")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to deploy tenants to servers [{PermissionClass}:{PermissionDeploy}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to deploy to was not found")]
		public HttpResponseMessage DeployMulti([FromBody] List<long> server_ids, bool verbose = false, int waittime_s = -1)
		{
			// This takes server ids rather than tenant ids. It passes the same base URI, verbose
			// flag and wait time as DeploySingle.
			return _serverManager.DeployMulti(server_ids, Request.GetBaseUri(), verbose, waittime_s);
		}

		/// <summary>
		/// Send tenant configuration to a single server.
		/// </summary>
		/// <param name="id">The id of the server to send tenant configuration to.</param>
		/// <returns></returns>
		[WCDevModeOnly]
		[WCActionAuthorize("SendConfiguration", PermissionClass, Permission = PermissionDeploy)]
		[Route("{id:long}/sendconfig")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to send configuration to a server [{PermissionClass}:{PermissionDeploy}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to send configuration to was not found")]
		public void SendConfiguration(long id)
		{
			// [WCDevModeOnly] adds a further filter on top of the Deploy permission, so holding
			// the permission alone does not open this endpoint.
			_serverManager.SendConfiguration(id);
		}

		/// <summary>
		/// Undeploys tenants from one reachable server to any other server.
		/// </summary>
		/// <param name="id">The id of the server to undeploy tenants from.</param>
		/// <param name="tenant_ids"></param>
		/// <param name="verbose">On true, all messages from server deployment to any tenant database are send back.</param>
		/// <param name="waittime_s">Wait timeout for messages from back-end server (in seconds). Needs verbose = true. </param>
		/// <returns></returns>
		[WCActionAuthorize("UndeploySingle", PermissionClass, Permission = PermissionDeploy)]
		[Route("{id:long}/undeploy")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to undeploy tenants from server [{PermissionClass}:{PermissionDeploy}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to undeploy from was not found")]
		public HttpResponseMessage UndeploySingle(long id, [FromBody] List<long> tenant_ids, bool verbose = false, int waittime_s = -1)
		{
			// The parameter order mirrors DeploySingle: server id from the route, tenant ids from
			// the body, then the base URI, verbose flag and wait time.
			return _serverManager.UndeploySingle(id, tenant_ids, Request.GetBaseUri(), verbose, waittime_s);
		}

		/// <summary>
		/// Undeploys tenants from all reachable servers to any other server.
		/// </summary>
		/// <param name="server_ids">The ids of the servers to undeploy tenants from.</param>
		/// <param name="verbose">On true, all messages from server deployment to any tenant database are send back.</param>
		/// <param name="waittime_s">Wait timeout for messages from back-end server (in seconds). Needs verbose = true. </param>
		/// <returns></returns>
		[WCActionAuthorize("UndeployMulti", PermissionClass, Permission = PermissionDeploy)]
		[Route("undeploy")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to undeploy tenants from servers [{PermissionClass}:{PermissionDeploy}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to undeploy from was not found")]
		public HttpResponseMessage UndeployMulti([FromBody] List<long> server_ids, bool verbose = false, int waittime_s = -1)
		{
			// This is the multi-server counterpart of UndeploySingle. It takes only server ids,
			// and no tenant list is passed.
			return _serverManager.UndeployMulti(server_ids, Request.GetBaseUri(), verbose, waittime_s);
		}
		/// <summary>
		/// Provides list of other servers.
		/// </summary>
		[WCActionAuthorize("GetOtherServers", PermissionClass, Permission = PermissionEdit)]
		[Route("{id:long}/moveto/server")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to list server references [{PermissionClass}:{PermissionDeploy}]")]
		public List<Server.ReferenceObject> GetOtherServers(long id)
		{
			// The literal segment "server" in this route cannot match the {to_id:long} constraint
			// of the move route below, so the two PUT routes under {id}/moveto stay distinct. A
			// request to 5/moveto/server lands here, while 5/moveto/7 lands on
			// MoveAllTenantsToOtherServer.
			return _serverManager.GetOtherServers(id);
		}


		/// <summary>
		/// Moves all tenants (from one reachable server) to any other server.
		/// </summary>
		[WCActionAuthorize("MoveAllTenantsToOtherServer", PermissionClass, Permission = PermissionDeploy)]
		[Route("{from_id:long}/moveto/{to_id:long}")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to move tenants to another server [{PermissionClass}:{PermissionDeploy}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to move from/to was not found")]
		public HttpResponseMessage MoveAllTenantsToOtherServer(long from_id, long to_id, bool verbose = false, int waittime_s = -1)
		{
			// Both ids are route segments with a long constraint, so a non-numeric id does not
			// match this route at all. The verbose flag and wait time are forwarded the same way
			// as for deploy and undeploy.
			return _serverManager.MoveAllTenantsToOtherServer(from_id, to_id, Request.GetBaseUri(), verbose, waittime_s);
		}

		/// <summary>
		/// Deactivates a single server.
		/// </summary>
		/// <param name="id">The id of the server to deactivate.</param>
		/// <returns></returns>
		[WCActionAuthorize("DeactivateSingle", PermissionClass, Permission = PermissionProvision)]
		[Route("{id:long}/deactivate")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to deactivate servers [{PermissionClass}:{PermissionProvision}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to deactivate was not found")]
		public Server DeactivateSingle(long id)
		{
			// As with the other single-server actions, Protect is applied only when the manager
			// returns a server.
			Server poco = _serverManager.DeactivateSingle(id);
			poco?.Protect(_dataProtector);
			return poco;
		}

		/// <summary>
		/// Deactivates multiple servers.
		/// </summary>
		/// <param name="server_ids">List of the ids of servers to deactivate.</param>
		[WCActionAuthorize("DeactivateMulti", PermissionClass, Permission = PermissionProvision)]
		[Route("deactivate")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to deactivate servers [{PermissionClass}:{PermissionProvision}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to deactivate was not found")]
		public SellenorList<ServerForStateChange> DeactivateMulti([FromBody] List<long> server_ids)
		{
			// The state-change list is protected as a whole before it is returned. A null list
			// passes through unchanged.
			SellenorList<ServerForStateChange> res = _serverManager.DeactivateMulti(server_ids);
			res?.Protect(_dataProtector);
			return res;
		}

		/// <summary>
		/// Gets the roles that have the users/groups of the server.
		/// </summary>
		/// <param name="id">The id of the config.</param>
		/// <param name="request">The list of users/groups to check for.</param>
		[WCActionAuthorize("GetRoles", PermissionClass, Permission = PermissionView)]
		[Route("{id:long}/roles")]
		[HttpPost]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to see roles of server configurations [{PermissionClass}:{PermissionView}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server configuration to get roles for was not found")]
		public List<Role.ReferenceObject> GetRoles(long id, [FromBody] RequestDirRoles request)
		{
			// This is a POST because the users and groups to check arrive in the request body,
			// even though the call only reads roles.
			return _serverManager.GetRoles(id, request);
		}

		/// <summary>
		/// Adds the users/groups of the server into a role.
		/// </summary>
		/// <param name="id">The id of the config.</param>
		/// <param name="request">The list of users/groups to add.</param>
		[WCActionAuthorize("AddDirectoryItemsToRole", PermissionClass, Permission = PermissionEdit)]
		[Route("{id:long}/addtorole")]
		[HttpPost]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to add users/groups to server configurations roles [{PermissionClass}:{PermissionEdit}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Configuration of server to add users/groups to roles for was not found")]
		public List<Role.ReferenceObject> AddDirectoryItemsToRole(long id, [FromBody] TenantRequestAddToRole request)
		{
			// The manager returns the resulting role references, and they are passed straight to
			// the caller.
			return _serverManager.AddDirectoryItemsToRole(id, request);
		}

		/// <summary>
		/// Get a list of available configurations for edit.
		/// </summary>
		[WCActionAuthorizeMultiTenantOnly]
		[WCActionAuthorize("GetServerConfigsToEdit", PermissionClass, Permission = PermissionImpersonate)]
		[Route("allowed")]
		[HttpGet]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to edit master configs [{PermissionClass}:{PermissionImpersonate}]")]
		public IEnumerable<ConfigurationName> GetServerConfigsToEdit()
		{
			// Two filters apply here: [WCActionAuthorizeMultiTenantOnly] and the class-level
			// [WCAuthorizeMasterOnly]. Both must pass in addition to the Impersonate permission.
			return _serverManager.GetServerConfigsToEdit();
		}

		/// <summary>
		/// Edit config. Note: It is not active until a restart.
		/// </summary>
		[WCActionAuthorizeMultiTenantOnly]
		[WCActionAuthorize("EditConfig", PermissionClass, Permission = PermissionImpersonate)]
		[Route("edit/{config_id}")]
		[HttpPost]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to edit server config [{PermissionClass}:{PermissionImpersonate}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server config was not found")]
		public ConfigurationProcessingToken EditConfig(string config_id)
		{
			// config_id is an unconstrained string segment, unlike the long ids elsewhere, so any
			// value reaches the manager. Per the summary, an edit does not take effect until a
			// restart.
			return _serverManager.EditConfig(config_id);
		}

		/// <summary>
		/// Uploads the license data for a server.
		/// </summary>
		[WCActionAuthorize("UploadLicense", PermissionClass, Permission = PermissionDeploy)]
		[Route("{id:long}/license")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to upload license [{PermissionClass}:{PermissionDeploy}]")]
		public void UploadLicense(long id, [FromBody] RequestWithByteArray data)
		{
			// The license bytes arrive wrapped in RequestWithByteArray in the body. The result of
			// the upload is not returned to the caller.
			_serverManager.UploadLicense(id, data);
		}

		/// <summary>
		/// Downloads the license data of a server.
		/// </summary>
		[WCActionAuthorize("DownloadLicense", PermissionClass, Permission = PermissionDeploy)]
		[Route("{id:long}/license")]
		[HttpGet]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to download license [{PermissionClass}:{PermissionDeploy}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "License of server was not found")]
		public HttpResponseMessage DownloadLicense(long id)
		{
			// The downloaded bytes are always sent under the fixed file name "license.lic",
			// whatever the server id. The content type is left to the injected resolver.
			return ResponseHelper.RespondBinaryData(_serverManager.DownloadLicense(id), "license.lic", _mimeTypeResolver);
		}

		/// <summary>
		/// Uploads the license data for a special license (server configuration will not be directly updated).
		/// </summary>
		[WCActionAuthorize("UploadSpecialLicense", PermissionClass, Permission = PermissionDeploy)]
		[Route("{id:long}/license/special")]
		[HttpPut]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to upload special license [{PermissionClass}:{PermissionDeploy}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to delete was not found")]
		public void UploadSpecialLicense(long id, [FromBody] RequestWithByteArray data)
		{
			// This shares the {id}/license prefix with the regular license routes but adds the
			// literal "special" segment, so the routes do not collide.
			_serverManager.UploadSpecialLicense(id, data);
		}

		/// <summary>
		/// Resets security context of a single server.
		/// </summary>
		/// <param name="id">The id of the server.</param>
		[WCActionAuthorize("ResetSingleSecurityContext", PermissionClass, Permission = PermissionProvision)]
		[Route("{id:long}/resetsecuritycontext")]
		[HttpPost]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to reset security context of server [{PermissionClass}:{PermissionProvision}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to reset security context for was not found")]
		public void ResetSingleSecurityContext(long id)
		{
			// This reset needs the Provision permission rather than Edit, which ties it to the
			// same gate as provisioning and deactivation.
			_serverManager.ResetSingleSecurityContext(id);
		}

		/// <summary>
		/// Updates security context of a single server.
		/// </summary>
		/// <param name="id">The id of the server.</param>
		[WCActionAuthorize("UpdateSingleSecurityContext", PermissionClass, Permission = PermissionProvision)]
		[Route("{id:long}/updatesecuritycontext")]
		[HttpPost]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to update security context of server [{PermissionClass}:{PermissionProvision}]")]
		[SwaggerResponse(HttpStatusCode.NotFound, "Server to update security context for was not found")]
		public void UpdateSingleSecurityContext(long id)
		{
			// This uses the same Provision gate as the reset above and likewise returns nothing.
			_serverManager.UpdateSingleSecurityContext(id);
		}

		/// <summary>
		/// Updates security context of all tenants.
		/// </summary>
		[WCActionAuthorize("UpdateAllSecurityContext", PermissionClass, Permission = PermissionProvision)]
		[Route("updatesecuritycontext")]
		[HttpPost]
		[SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
		[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to update security context of servers [{PermissionClass}:{PermissionProvision}]")]
		public void UpdateAllSecurityContext()
		{
			// No id is taken, so a single call reaches everything the manager covers. It still
			// needs only the Provision permission.
			_serverManager.UpdateAllSecurityContext();
		}
		#endregion
	}
}
