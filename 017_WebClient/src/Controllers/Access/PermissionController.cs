/*
 * Returns permission lists: the caller's own, the defaults, and those of another user looked up by
 * identifier or by login. Each action calls IPermissionsService synchronously and runs Protect
 * with the injected IDataProtector on a non-null result. Only the two per-user lookups carry a
 * WCActionAuthorize on Perm_Role:SeeForOthers.
 */
using ObjAccess.Poco;

using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using WebClient.Filters;
using WebClient.Filters.Auth;
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;

namespace WebClient.Controllers.Access
{
	[WCAuthorizeAll]
	[RoutePrefix("api/tellavel/permission")]
	public class PermissionController : ApiController
	{
		/// <summary>
		/// These constants let the same class and permission names feed both the WCActionAuthorize
		/// arguments and the Swagger text. That text is joined at compile time into "Not allowed to
		/// list Roles [Perm_Role:SeeForOthers]".
		/// </summary>
		private const string PermissionClass = "Perm_Role";
		private const string PermissionSeeForOthers = "SeeForOthers";
		
		private readonly IDataProtector _dataProtector;
		private readonly IPermissionsService _permissionsService;

		public PermissionController(IDataProtector dataProtector, IPermissionsService permissionsService)
		{
			_dataProtector = dataProtector;
			_permissionsService = permissionsService;
		}

        /// Gets the permissions of the current user.
        [CacheConfigLoad]
        [Route("personal")]
		public IEnumerable<Permission> GetPersonal()
		{
			var items = _permissionsService.GetPersonalPermissions();
			items?.Protect(_dataProtector);
			return items;
		}

        /// Gets the default permissions.
        [Route("default")]
		public IEnumerable<Permission> GetDefaultPermissions()
		{
			var items = _permissionsService.GetDefaultPermissions();
			items?.Protect(_dataProtector);
			return items;
		}

        /// Gets the permissions for a specific user identified by unique identifier (SID).
        [Route("user")]
		[WCActionAuthorize("GetUserPermissionsByIdentifier", PermissionClass, Permission= PermissionSeeForOthers)]
		[SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to list Roles [" + PermissionClass + ":" + PermissionSeeForOthers + "]")]
		public IEnumerable<Permission> GetUserPermissionsByIdentifier(string userid)
		{
			// userid binds from the query string; for example permission/user?userid=abc passes
			// "abc" to the service.
			var items = _permissionsService.GetUserPermissionsByIdentifier(userid);
			items?.Protect(_dataProtector);
			return items;
		}
		/// Gets the permissions for a specific user identified by the login string.
		[Route("login")]
		[WCActionAuthorize("GetUserPermissionsByLogin", PermissionClass, Permission = PermissionSeeForOthers)]
		[SwaggerResponse(HttpStatusCode.Forbidden, Description = "Not allowed to list Roles [" + PermissionClass + ":" + PermissionSeeForOthers + "]")]
		public IEnumerable<Permission> GetUserPermissionsByLogin(string login)
		{
			// Same flow keyed by the login string, as in permission/login?login=abc.
			var items = _permissionsService.GetUserPermissionsByLogin(login);
			items?.Protect(_dataProtector);
			return items;
		}
	}
}
