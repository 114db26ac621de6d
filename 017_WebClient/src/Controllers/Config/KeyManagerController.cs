/*
 * Exposes create, read, update and delete HTTP endpoints under api/gbs/keymanager for EPKMS
 * key-manager records, each guarded by a WCActionAuthorize check against one Perm_EPKMS
 * permission. Every action delegates to IKeyManagerService. The read, create and update actions
 * then call Protect with the injected IDataProtector on the returned object before handing it
 * back. A separate reference endpoint lists proxy servers through IProxyServerService. Actions
 * that change records carry WCActionModifiesConfig, while the read actions carry CacheConfigLoad.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
using Swashbuckle.Swagger.Annotations;
using TC.Extensions;
using TC.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;
using Perm_EPKMS = ObjAccess.Perm_EPKMS;

namespace WebClient.Controllers.Config;

[WCAuthorizeConfig]
[RoutePrefix("api/gbs/keymanager")]
public class KeyManagerController : ApiController
{
	/// <summary>
	/// These are const because attribute arguments and the interpolated Swagger text need
	/// compile-time constants; nameof ties each permission name to a Perm_EPKMS member, so renaming
	/// that member breaks the build rather than silently changing the checked name.
	/// </summary>
	const string SwaggerDisplayName = "Key Manager";
	const string PermissionClass = "Perm_EPKMS";
	const string PermissionView = nameof(Perm_EPKMS.View);
	const string PermissionCreate = nameof(Perm_EPKMS.Create);
	const string PermissionEdit = nameof(Perm_EPKMS.Edit);
	const string PermissionDelete = nameof(Perm_EPKMS.Delete);

	readonly IKeyManagerService _keyManagerService;
	readonly IProxyServerService _proxyServerService;
	readonly IDataProtector _dataProtector;

	/// <summary>
	/// Only keyManagerService is rejected when null; the proxy service and the data protector are
	/// stored exactly as passed.
	/// </summary>
	public KeyManagerController(IKeyManagerService keyManagerService, IProxyServerService proxyServerService, IDataProtector dataProtector)
	{
		_keyManagerService = keyManagerService ?? throw new ArgumentNullException(nameof(keyManagerService));
		_proxyServerService = proxyServerService;
		_dataProtector = dataProtector;
	}

	[WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
	[Route("")]
	[HttpGet]
	[SwaggerOperation(null, Tags = [SwaggerDisplayName])]
	[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access key managers [{PermissionClass}:{PermissionView}]")]
	[CacheConfigLoad]
	public async Task<SellenorList<EPKMS>> GetAllAsync(OverrideOption? @override = null, CancellationToken cancellationToken = default)
	{
		// When the service returns a null list, Protect is skipped and null is returned; the !
		// only silences the nullable warning.
		SellenorList<EPKMS> sellenorList = await _keyManagerService.GetAllAsync(@override, cancellationToken);
		sellenorList?.Protect(_dataProtector);
		return sellenorList!;
	}

	/// <summary>
	/// The {id:long} constraint makes this route match only numeric ids, so a path such as
	/// keymanager/abc never reaches this action.
	/// </summary>
	[WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
	[Route("{id:long}")]
	[HttpGet]
	[SwaggerOperation(null, Tags = [SwaggerDisplayName])]
	[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access key managers [{PermissionClass}:{PermissionView}]")]
	[SwaggerResponse(HttpStatusCode.NotFound, "Requested key manager was not found")]
	[CacheConfigLoad]
	public async Task<EPKMS> GetSingle(long id, OverrideOption? @override = null, CancellationToken cancellationToken = default)
	{
		// @override is forwarded unchanged to the service, and Protect runs only when an entity
		// came back.
		EPKMS? epKeyManager = await _keyManagerService.GetAsync(id, @override, cancellationToken);
		epKeyManager?.Protect(_dataProtector);
		return epKeyManager!;
	}

	[WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
	[WCActionModifiesConfig]
	[Route("")]
	[HttpPost]
	[SwaggerOperation(null, Tags = [SwaggerDisplayName])]
	[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to create key manager [{PermissionClass}:{PermissionCreate}]")]
	public async Task<EPKMS> CreateSingle([FromBody] EPKMS epKeyManagerCreate, CancellationToken cancellationToken = default)
	{
		// Protect is applied to the entity the service returns, not to the posted
		// epKeyManagerCreate body.
		EPKMS newEpKeyManager = await _keyManagerService.CreateAsync(epKeyManagerCreate, cancellationToken);
		newEpKeyManager?.Protect(_dataProtector);
		return newEpKeyManager;
	}

	[WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
	[WCActionModifiesConfig]
	[Route("{id:long}")]
	[HttpPut]
	[SwaggerOperation(null, Tags = [SwaggerDisplayName])]
	[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to update key manager [{PermissionClass}:{PermissionEdit}]")]
	[SwaggerResponse(HttpStatusCode.NotFound, "Key manager to update was not found")]
	public async Task<EPKMS> UpdateSingle(long id, [FromBody] EPKMS epKeyManager, CancellationToken cancellationToken = default)
	{
		// Both the route id and the body are passed to the service, and the service's result is
		// what gets protected and returned.
		EPKMS updatedEpKeyManager = await _keyManagerService.UpdateAsync(id, epKeyManager, cancellationToken);
		updatedEpKeyManager?.Protect(_dataProtector);
		return updatedEpKeyManager;
	}

	/// <summary>
	/// No verb attribute is given, so Web API picks this action for DELETE requests by its Delete
	/// name prefix; it shares the empty route with the POST action, and the verb alone tells them
	/// apart.
	/// </summary>
	[WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
	[WCActionModifiesConfig]
	[Route("")]
	[SwaggerOperation(null, Tags = [SwaggerDisplayName])]
	[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete key managers [{PermissionClass}:{PermissionDelete}]")]
	public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids, CancellationToken cancellationToken = default)
	{
		// The service result is turned into the HTTP response by CreateResponseMessage instead of
		// being returned as an entity.
		return (await _keyManagerService.DeleteAsync(ids, cancellationToken)).CreateResponseMessage();
	}

	[WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
	[WCActionModifiesConfig]
	[Route("{id:long}")]
	[SwaggerOperation(null, Tags = [SwaggerDisplayName])]
	[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to delete key manager [{PermissionClass}:{PermissionDelete}]")]
	[SwaggerResponse(HttpStatusCode.NotFound, "key manager to delete was not found")]
	public async Task DeleteSingle(long id, CancellationToken cancellationToken = default)
	{
		// The action returns no body; awaiting the service call is all it does.
		await _keyManagerService.DeleteAsync(id, cancellationToken);
	}

	/// <summary>
	/// This endpoint requires the Create permission rather than View, and unlike the other reads it
	/// returns the template without calling Protect.
	/// </summary>
	[WCActionAuthorize(nameof(GetTemplate), PermissionClass, Permission = PermissionCreate)]
	[Route("template")]
	[HttpGet]
	[SwaggerOperation(null, Tags = [SwaggerDisplayName])]
	[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access templates [{PermissionClass}:{PermissionCreate}]")]
	[CacheConfigLoad]
	public async Task<EPKMS> GetTemplate(CancellationToken cancellationToken = default)
	{
		return await _keyManagerService.GetTemplateAsync(cancellationToken);
	}

	[WCActionAuthorize(nameof(GetProxyServerReferences), PermissionClass, Permission = PermissionView)]
	[Route("refs/proxyservers")]
	[HttpGet]
	[SwaggerOperation(null, Tags = [SwaggerDisplayName])]
	[SwaggerResponse(HttpStatusCode.Forbidden, $"Not allowed to access proxy servers [{PermissionClass}:{PermissionView}]")]
	[CacheConfigLoad]
	public IEnumerable<ProxyServer.ReferenceObject> GetProxyServerReferences()
	{
		// Runs synchronously, reading all proxy servers through GetAllInternal and returning them
		// as reference objects rather than full entities.
		return _proxyServerService.GetAllInternal().AsReferenceObjects();
	}
}
