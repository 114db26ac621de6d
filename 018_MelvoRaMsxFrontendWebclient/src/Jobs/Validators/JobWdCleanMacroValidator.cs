/*
 * Defines the rules for a macro-cleaning job. Both action sequences, the engine and the attachment
 * filter must be present, and the sequences and the filter are checked by their own nested
 * validators.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using Microsoft.Extensions.Options;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    //https://docs.fluentvalidation.net/en/latest/inheritance-rules.html
    // https://docs.fluentvalidation.net/en/latest/start.html
    // https://docs.fluentvalidation.net/en/latest/collections.html
    //https://github.com/fluentvalidation/fluentvalidation
    public class JobWdCleanMacroValidator : AbstractJobValidator<JobWDCleanMacro> {
        public JobWdCleanMacroValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
            // Stop ends validation at the first failing rule, while Continue lets every validator
            // inside one rule run even after an earlier one has failed.
            ClassLevelCascadeMode = CascadeMode.Stop;
            RuleLevelCascadeMode = CascadeMode.Continue;

            RuleFor(x => x.ASJobSuccessful).NotNull().SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.ASJobError).NotNull().SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.Engine).NotNull();
            RuleFor(x => x.AttachmentFilter).NotNull().SetValidator(new FpSlamaAttaBaseValidator<FPSlamaAttaWDMacro>());
        }
    }
}
