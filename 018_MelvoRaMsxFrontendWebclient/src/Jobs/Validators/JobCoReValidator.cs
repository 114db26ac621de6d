/*
 * Checks a TC.JobCoRE job: ASCoReRestriction must be non-null and pass ActionSequenceValidator,
 * and Classificator must be non-null.
 */
using Microsoft.Extensions.Options;
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Configurations;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobCoReValidator : AbstractJobValidator<TC.JobCoRE>
    {
        public JobCoReValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            // After the first failing rule, later rules are skipped, so a bad ASCoReRestriction
            // hides any Classificator error.
            this.ClassLevelCascadeMode = CascadeMode.Stop;
            this.RuleLevelCascadeMode = CascadeMode.Continue;
            this.RuleFor(x => x.ASCoReRestriction).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
            this.RuleFor(x => x.Classificator).NotNull();
        }
    }
}
