using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using System.Web.Http;
using WebClient.Filters.Auth;
using MelvoRa.Gemini.Poco;

namespace WebClient.Controllers.Config.ClerkModule
{
    /// <summary>
    /// Controller for deputies
    /// </summary>
    /// 
    /// <remarks>
    /// This controller defines the new routes that can be called from the WebClient
    /// to deal with deputies. This is exactly the same as in <see cref="DelegationController"/>,
    /// so all access methods have the same functionality.
    /// See <see cref="DelegationController"/> for the description.
    /// </remarks>
    /// 
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/delegation/clerk")]
    public class DelegationExController : DelegationController
    {
        /// <summary>
        /// All five arguments are forwarded in the base constructor's order. The only difference
        /// from DelegationController is the RoutePrefix, so the same actions are served under the
        /// newer path without the Obsolete marker on the class itself.
        /// </summary>
        public DelegationExController(
            PocoEntity.ChangeLogConversionFunctions changeLogConversionFunctions,
            IChangeLogService changeLogService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration, 
            IClerkDelegationsService clerkDelegationService, 
            IDataProtector dataProtector)
            : base(changeLogConversionFunctions, changeLogService, webClientConfiguration, clerkDelegationService, dataProtector)
        {
        }
    }
}
