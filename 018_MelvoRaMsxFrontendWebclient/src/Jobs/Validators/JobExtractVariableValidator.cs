/*
 * Requires a TC.JobExtractVariable to have a successful-job action sequence that passes
 * ActionSequenceValidator.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;


namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobExtractVariableValidator : AbstractJobValidator<TC.JobExtractVariable>
    {
        public JobExtractVariableValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration):base(webClientConfiguration)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;


            // No WithMessage is given, so a null sequence reports FluentValidation's default
            // NotNull text without the job ID prefix the other job validators use.
            RuleFor(x => x.ASJobSuccessful).NotNull()
            .SetValidator(new ActionSequenceValidator());
        }
    }
}
