/*
 * Validates a URL scan job. The success and restriction action sequences must be set, and at least
 * one scanner must be listed unless the job is a template.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{

    public class JobWdUrlScanValidator : AbstractJobValidator<JobWDUrlScan>
    {
        public JobWdUrlScanValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
            //https://github.com/FluentValidation/FluentValidation/issues/208
            //https://docs.fluentvalidation.net/en/latest/strongly-typed.html

            ClassLevelCascadeMode = CascadeMode.Stop;
            RuleLevelCascadeMode = CascadeMode.Continue;

            RuleFor(x => x.ASJobSuccessful).NotNull().SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.ASJobRestricted).NotNull().SetValidator(new ActionSequenceValidator());
            // NotEmpty rejects both null and empty collections. Templates skip this check, so a
            // template may have no scanners.
            RuleFor(x => x.UsedScanners)
                          .NotEmpty()
                          .When(x => !x.IsTemplate);
        }
    }
}
