/*
 * Provides the called controller and action by delegating to CalledControllerHelper.
 */
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;

using WebClient.Utils;

namespace WebClient.Diagnostics;

public class WebApiCalledControllerActionService : ICalledControllerActionService {
	public string? GetCalledControllerAction() {
		return CalledControllerHelper.CalledControllerAction;
	}
}
