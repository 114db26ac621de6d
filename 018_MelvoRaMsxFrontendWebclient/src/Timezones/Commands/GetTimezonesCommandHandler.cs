/*
 * Wraps each value returned by ITimeZoneService.GetAllSystemTimeZones in a Timezone, passing the
 * configured DevMode flag to each one. It sorts the wrappers with Timezone.ByOffset and returns
 * the list in a completed task.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MediatR;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Timezones.Commands
{
    public class GetTimezonesCommandHandler : IRequestHandler<GetTimezonesCommand, IEnumerable<Timezone>>
    {
        private readonly ITimeZoneService _timeZoneService;
        private readonly WebClientConfiguration _webClientConfiguration;

        public GetTimezonesCommandHandler(ITimeZoneService timeZoneService, IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            _timeZoneService = timeZoneService;
            // CurrentValue is read once here, so configuration changes made after this handler is
            // constructed do not change its DevMode.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
        }

        public Task<IEnumerable<Timezone>> Handle(GetTimezonesCommand request, CancellationToken cancellationToken)
        {
            // ToList materializes the sequence so that the next line can sort it in place.
            var list = _timeZoneService.GetAllSystemTimeZones().Values.Select(tz => new Timezone(tz, _webClientConfiguration.DevMode)).ToList();
            list.Sort(new Timezone.ByOffset());

            return Task.FromResult((IEnumerable<Timezone>)list);
        }
    }
}
