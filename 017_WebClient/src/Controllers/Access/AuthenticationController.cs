/*
 * Handles sign-in and sign-out for the web client and reports directory details about users. Each
 * login flavour goes to its own service. User name and password, and the scripting variant, go to
 * IAuthorizationService; claims go to IJwtAuthorizationService; the thread's Windows identity goes
 * to IWindowsAuthorizationService. Logout and keep-alive read the signed-in user from
 * ICurrentUserService. Both dirinfo routes go to IDirectoryInfoService, POST for a named user and
 * GET for the current one. Only RoutePrefix sits on the class, so any per-request filtering comes
 * from the attributes on each action.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using DirectoryInfo = MelvoRa.Msx.Frontend.Serializing.DirectoryInfo;
using DirectoryInfoEx = MelvoRa.Msx.Frontend.Serializing.DirectoryInfoEx;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using System;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Access
{
	/// <summary>
	///  Endpoints for authentication & authorization. 
	///  NOTE: Unlike all other endpoints, these require the /api/tellavel/auth.svc prefix.
	/// </summary>
	[RoutePrefix("api/tellavel/auth.svc")]
	public class AuthenticationController : ApiController
	{
		private readonly IWindowsAuthorizationService _windowsAuthorizationService;
		private readonly IJwtAuthorizationService _jwtAuthorizationService;
		private readonly IAuthorizationService _authorizationService;
		private readonly IDirectoryInfoService _directoryInfoService;
		private readonly ICurrentUserService _currentUserService;

		public AuthenticationController(
			IAuthorizationService authorizationService,
			IWindowsAuthorizationService windowsAuthorizationService,
			IJwtAuthorizationService jwtAuthorizationService,
			IDirectoryInfoService getDirectoryInfoExService,
			ICurrentUserService currentUserService)
		{
			_authorizationService = authorizationService;
			_currentUserService = currentUserService;
			_directoryInfoService = getDirectoryInfoExService;
			_windowsAuthorizationService = windowsAuthorizationService;
			_jwtAuthorizationService = jwtAuthorizationService;
		}

        /// Gets directory information for a given user name.
        [CacheConfigLoad]
        [Route("dirinfo")]
		[HttpPost]
		public async Task<DirectoryInfo> GetDirectoryInfo([FromBody]UsernameParam p)
		{
			// Looks up the user named in the posted body rather than the caller.
			// CancellationToken.None means the lookup is not cancelled if the client goes away.
			return await _directoryInfoService.GetDirectoryInfo(p.Username, CancellationToken.None);
		}

        /// Performs access authentication (login).
        [CacheConfigLoad]
        [Route("login")]
		[HttpPost]
		public async Task<User> Login([FromBody]Login login)
		{
			// A missing body becomes an empty Login, so the service is still called with that
			// object's default user name and password instead of failing on a null here.
			login = login ?? new Login();
			return await _authorizationService.Login(login.Username, login.Password);
		}

        /// Performs access sign-out (logout).
        [CacheConfigLoad]
        [Route("logout")]
        [HttpPost]
        [Obsolete("Use GET api/tellavel/auth.svc/logout instead")]
		public async Task<string> Logout([FromBody]Logout logout)
		{
			logout = logout ?? new Logout();
			// Delegates to the GET overload below, so the posted body plays no part in deciding
			// which user is logged out.
			return await Logout();
		}

		/// Performs access sign-out (logout).
		[CacheConfigLoad]
		[WCAuthorizeAll]
		[Route("logout")]
		[HttpGet]
		public async Task<string> Logout()
		{
			try
			{
				// The user to log out is whoever ICurrentUserService reports, not anything the
				// client sends.
				var user = _currentUserService.GetCurrentUser();
				var logedoutuser = await _authorizationService.Logout(user);
				return $"User '{logedoutuser.Username}' has been logged out.";
			}
			catch (Exception ex)
			{
				// Any exception is turned into the returned string instead of an error status, so
				// callers have to read the text to tell success from failure.
				return ex.Message;
			}
		}

        /// Used to check if the session is still valid.
        [CacheConfigLoad]
        [WCAuthorizeOptional]
        [Route("keepalive")]
		[HttpGet]
		public bool KeepAlive()
		{
			// Returns false rather than failing when nobody is signed in, so a client can poll it
			// to learn whether its session still holds.
			return _currentUserService.HasCurrentUser();
		}

		/// Returns directory information for the current user.
		[CacheConfigLoad]
		[Route("dirinfo")]
		[HttpGet]
		public async Task<DirectoryInfo> GetDirectoryInfo()
		{
			return await _directoryInfoService.GetDirectoryInfo(CancellationToken.None);
		}

        /// Returns extended directory information for currently logged in user.
		[CacheConfigLoad]
		[WCAuthorizeAll]
		[WCActionAuthorize("GetDirectoryInfoEx", "Perm_ServerAdmin", Permission = "DirInfoEx")]
		[Route("dirinfoex")]
		[HttpGet]
		public async Task<DirectoryInfoEx> GetDirectoryInfoEx()
		{
			return await _directoryInfoService.GetDirectoryInfoEx(CancellationToken.None);
		}

		/// Performs access authentication with attached access token.
		[CacheConfigLoad]
		[WCAuthenticateByClaim]
		[Route("authorizebyclaim")]
		[HttpGet]
		public async Task<User> AuthorizeByClaim(bool consentGiven = false)
		{
			// consentGiven binds from the query string, as in authorizebyclaim?consentGiven=true,
			// and is false when it is left out.
			return await _jwtAuthorizationService.Login(consentGiven);
		}

		/// Performs access authentication using the authentication information from the current thread's account context.
		[CacheConfigLoad]
		[WCAuthenticateByIdentity]
		[Route("authorizebyidentity")]
		[HttpGet]
		public async Task<User> AuthorizeByIdentity()
		{
			return await _windowsAuthorizationService.Login();
		}

		/// Performs access authentication for a 'scripting' user.
		[CacheConfigLoad]
		[Route("authorizebyscriptinguser")]
		[HttpPost]
		public async Task<User> AuthorizeScriptingUser([FromBody]Login login)
		{
			login = login ?? new Login();
			// Uses the same null-body handling as Login, but routes to the scripting-user login on
			// the same service.
			return await _authorizationService.LoginScriptingUser(login.Username, login.Password);
		}
	}
}
