/*
 * Checks a TC.JobCopyToMailbox job: the success and error action sequences must both be set and
 * pass ActionSequenceValidator, and two text fields become required only when their switch asks
 * for them.
 */
using Microsoft.Extensions.Options;
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using CC = Clerk.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobCopyToMailboxValidator : AbstractJobValidator<TC.JobCopyToMailbox>
    {
        public JobCopyToMailboxValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            this.ClassLevelCascadeMode = CascadeMode.Stop;
            this.RuleLevelCascadeMode = CascadeMode.Continue;
            this.RuleFor(x => x.ASJobSuccessful).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
            this.RuleFor(x => x.ASJobError).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());

            // Conditional
            this.RuleFor(x => x.CustomFolderName).NotEmpty().When(x => x.UseCustomFolder == true);
            // Any non-zero SubjectExtensionType makes SubjectExtension required, not just one
            // specific value; with 0, an empty extension passes.
            this.RuleFor(x => x.SubjectExtension).NotEmpty().When(x => x.SubjectExtensionType != 0);
        }
    }
}
