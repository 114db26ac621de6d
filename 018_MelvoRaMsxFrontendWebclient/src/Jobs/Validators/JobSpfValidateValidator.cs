/*
 * Checks a JobSpfValidate entry on top of the inherited job rules. Both the success and the error
 * action sequences must be set, and each must pass ActionSequenceValidator.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class JobSpfValidateValidator : AbstractJobValidator<TC.JobSpfValidate>
{
    public JobSpfValidateValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(
        webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        RuleFor(x => x.ASJobSuccessful).NotNull()
            .WithMessage(x => $"[{x.ID}] 'ASJobSuccessful' must be set.")
            .SetValidator(new ActionSequenceValidator());

        // The message names 'ASJobFailed' even though the rule targets ASJobError.
        RuleFor(x => x.ASJobError).NotNull()
            .WithMessage(x => $"[{x.ID}] 'ASJobFailed' must be set.")
            .SetValidator(new ActionSequenceValidator());
    }
}
