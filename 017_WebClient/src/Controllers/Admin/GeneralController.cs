/*
 * Serves one authenticated GET endpoint that lists the time zones returned by the injected
 * time-zone service, sorted by offset. Each zone is wrapped in a Timezone that also receives the
 * configuration's DevMode flag.
 */
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Timezones;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Admin
{
    [WCAuthorizeAll]
    [RoutePrefix("api/tellavel/general")]
    public class GeneralController : ApiController
    {
        private const string SwaggerDisplayName = "General";

        private readonly ITimeZoneService _timeZoneService;
        private readonly WebClientConfiguration _webClientConfiguration;

        public GeneralController(
            ITimeZoneService timeZoneService,
            Microsoft.Extensions.Options.IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            _timeZoneService = timeZoneService;
            // CurrentValue is read once, here, so a configuration change only reaches controller
            // instances built after it.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
        }

        [Route("timezones")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [CacheConfigLoad]
        public IEnumerable<Timezone> GetTimezones()
        {
            var ret = _timeZoneService.GetAllSystemTimeZones().Values.Select(tz => new Timezone(tz, _webClientConfiguration.DevMode)).ToList();
            // List.Sort is not stable, so zones with equal offsets may come back in any order.
            ret.Sort(new Timezone.ByOffset());
            return ret;
        }
    }
}
