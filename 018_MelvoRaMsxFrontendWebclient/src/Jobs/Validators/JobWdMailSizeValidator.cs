/*
 * Validates a mail size job with a single rule: its size-restriction action sequence must be set
 * and must pass the action sequence validator.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobWdMailSizeValidator : AbstractJobValidator<JobWDMailSize>
    {
        public JobWdMailSizeValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
            // Continue lets the nested validator still run after NotNull has failed within the
            // same rule.
            ClassLevelCascadeMode = CascadeMode.Stop;
            RuleLevelCascadeMode = CascadeMode.Continue;

            RuleFor(x => x.ASSizeRestriction).NotNull().SetValidator(new ActionSequenceValidator());
        }
    }
}
