/*
 * Validates plain virus jobs using only what the virus job base validator defines, adding no
 * rules.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobWdVirusValidator : AbstractJobWdVirusValidator<JobWDVirus>
    {
        public JobWdVirusValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
        }
    }
}
