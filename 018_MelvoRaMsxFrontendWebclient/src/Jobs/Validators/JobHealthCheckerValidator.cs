/*
 * Adds no rules of its own and sets no cascade modes, so a JobHealthChecker is checked only by
 * what the base constructor registers.
 */
using TC;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobHealthCheckerValidator : AbstractJobValidator<JobHealthChecker>
    {
        public JobHealthCheckerValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
        }
    }
}
