/*
 * Checks a TC.JobCWAddress job: ASAddressRestriction must be non-null and pass
 * ActionSequenceValidator.
 */
using Microsoft.Extensions.Options;
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Configurations;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobCwAddressValidator : AbstractJobValidator<TC.JobCWAddress>
    {
        public JobCwAddressValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            // Stop applies to every rule in this instance, including any the base constructor
            // registered, since the mode is read when validation runs.
            this.ClassLevelCascadeMode = CascadeMode.Stop;
            this.RuleLevelCascadeMode = CascadeMode.Continue;
            this.RuleFor(x => x.ASAddressRestriction).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
        }
    }
}
