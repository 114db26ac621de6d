/*
 * Validates a TC.JobPdfCryptSigEnc by requiring both action sequences and the engine, each then
 * checked by its child validator. The engine uses EpPdfCrypt2Validator, the same validator the
 * PdfCrypt2 job uses.
 */
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobPdfCryptSigEncValidator : AbstractJobValidator<TC.JobPdfCryptSigEnc>
    {
        public JobPdfCryptSigEncValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration):base(webClientConfiguration)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            RuleFor(x => x.ASJobSuccessful).NotNull().WithMessage(x => $"[{x.ID}] Action sequence for job successful must be set.")
                .SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.ASJobError).NotNull().WithMessage(x => $"[{x.ID}] Action sequence for job error must be set.")
                .SetValidator(new ActionSequenceValidator());


            // Unlike the action sequence validators, the engine validator needs the configuration
            // monitor that was passed to this constructor.
            RuleFor(x => x.Engine).NotNull().WithMessage(x => $"[{x.ID}] Engine must be set.")
                .SetValidator(new EpPdfCrypt2Validator(webClientConfiguration));
        }
    }
}
