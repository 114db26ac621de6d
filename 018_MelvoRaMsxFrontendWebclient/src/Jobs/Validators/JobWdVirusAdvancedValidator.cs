/*
 * Extends the virus job base validator with one rule: the attachment filter must be set and must
 * pass the attachment fingerprint validator.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using Microsoft.Extensions.Options;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{

    public class JobWdVirusAdvancedValidator : AbstractJobWdVirusValidator<JobWDVirusAdvanced>
    {
        public JobWdVirusAdvancedValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {

            //https://github.com/FluentValidation/FluentValidation/issues/208
            //https://docs.fluentvalidation.net/en/latest/strongly-typed.html
            ClassLevelCascadeMode = CascadeMode.Stop;
            // These settings are assigned after the base constructor has run, and the first
            // failing rule ends validation.
            RuleLevelCascadeMode = CascadeMode.Continue;

            RuleFor(x => x.AttachmentFilter).NotNull().SetValidator(new FpSlamaAttaBaseValidator<FPSlamaAttaWDVirus>());

        }
    }
}
