/*
 * Keeps the older api/tellavel/config.svc/entities prefix in use by subclassing
 * ToolConfigurationDataGuiController and passing the injected IDataGui to its base; Obsolete makes
 * code that references it raise compiler warnings.
 */
using static ObjAccess.Root;
using System;
using System.Web.Http;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config.DataGui
{
	[Obsolete("Use api/tellavel//datagui/toolconfiguration instead")]
	[WCAuthorizeConfig]
	[RoutePrefix("api/tellavel/config.svc/entities")]
	public class ToolConfigurationControllerOld : ToolConfigurationDataGuiController
	{
		public ToolConfigurationControllerOld(MelvoRa.Msx.Frontend.Webclient.DataGui.IDataGui processorsFactory)
			: base(processorsFactory)
		{
		}
	}
}
