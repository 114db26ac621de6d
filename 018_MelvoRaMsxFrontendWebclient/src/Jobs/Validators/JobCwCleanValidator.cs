/*
 * Checks a TC.JobCWClean job: the success and error action sequences must both be non-null and
 * pass ActionSequenceValidator.
 */
using Microsoft.Extensions.Options;
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Configurations;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobCwCleanValidator : AbstractJobValidator<TC.JobCWClean>
    {
        public JobCwCleanValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            this.ClassLevelCascadeMode = CascadeMode.Stop;
            this.RuleLevelCascadeMode = CascadeMode.Continue;
            // With class-level Stop, a failing ASJobSuccessful rule keeps ASJobError from being
            // checked, so only the first problem is reported.
            this.RuleFor(x => x.ASJobSuccessful).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
            this.RuleFor(x => x.ASJobError).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
        }
    }
}
