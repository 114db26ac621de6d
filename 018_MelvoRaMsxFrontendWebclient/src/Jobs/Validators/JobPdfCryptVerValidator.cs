/*
 * Validates a TC.JobPdfCryptVer with the same three rules as the SigEnc job: success and error
 * action sequences and an engine must be set, then pass ActionSequenceValidator and
 * EpPdfCrypt2Validator.
 */
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobPdfCryptVerValidator : AbstractJobValidator<TC.JobPdfCryptVer>
    {
        public JobPdfCryptVerValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration):base(webClientConfiguration)
        {
            // Continue gathers failures from all three rules in one run; Stop means a missing
            // property yields just its own message, not child-validator errors as well.
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            RuleFor(x => x.ASJobSuccessful).NotNull().WithMessage(x => $"[{x.ID}] Action sequence for job successful must be set.")
                .SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.ASJobError).NotNull().WithMessage(x => $"[{x.ID}] Action sequence for job error must be set.")
                .SetValidator(new ActionSequenceValidator());


            RuleFor(x => x.Engine).NotNull().WithMessage(x => $"[{x.ID}] Engine must be set.")
                .SetValidator(new EpPdfCrypt2Validator(webClientConfiguration));

        }
    }
}
