/*
 * Validates a fingerprint size job: the size-restriction action sequence and the size fingerprint
 * list must be set and must pass their nested validators.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using Microsoft.Extensions.Options;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobWdFpSizeValidator : AbstractJobValidator<JobWDFPSize> {
        public JobWdFpSizeValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
            // Validation halts after the first failing rule, but all validators within a rule
            // still run.
            ClassLevelCascadeMode = CascadeMode.Stop;
            RuleLevelCascadeMode = CascadeMode.Continue;

            RuleFor(x => x.ASSizeRestriction).NotNull().SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.FPSlamasSize).NotNull().SetValidator(new FpSlamaBaseValidator<FPSlamaSize>());
        }
    }
}
