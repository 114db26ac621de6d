/*
 * Records the called controller and action name through write-only setters into the
 * CurrentClaimServices cache, and reads them back as one "Controller:Action" string, for example
 * "Users:Get".
 */
using WebClient.Utils;

namespace WebClient.Diagnostics;

internal static class CalledControllerHelper {
	internal static string? CalledControllerAction {
		get {
			// Without a stored controller name the result is null, even if an action name is
			// stored.
			if (!CurrentClaimServices.LoadCacheItem(ControllerNameId, out string? callerName)) {
				return null;
			}

			// A controller name without an action gives just the name, with no trailing colon.
			if (!CurrentClaimServices.LoadCacheItem(ControllerActionNameId, out string? callerActionName)) {
				return callerName;
			}

			return callerName + ':' + callerActionName;
		}
	}

	internal static string? ControllerName {
		set => CurrentClaimServices.StoreCacheItem(ControllerNameId, value);
	}

	internal static string? ControllerActionName {
		set => CurrentClaimServices.StoreCacheItem(ControllerActionNameId, value);
	}


	private const string CacheIdBase = "WebClient.Authentication.AuthServices#Cache";
	private const string ControllerNameId = CacheIdBase + "/ControllerName";
	private const string ControllerActionNameId = CacheIdBase + "/ControllerActionName";
}
