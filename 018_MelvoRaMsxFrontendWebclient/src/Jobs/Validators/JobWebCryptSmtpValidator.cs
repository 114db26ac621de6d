/*
 * Validates a web crypt SMTP job. The success and error action sequences must always be set, and
 * an SMTP server must be set only when SMTP use is enabled.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators {
    public class JobWebCryptSmtpValidator : AbstractJobValidator<JobWebCryptSMTP> {
        public JobWebCryptSmtpValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
            ClassLevelCascadeMode = CascadeMode.Stop;
            RuleLevelCascadeMode = CascadeMode.Continue;

            RuleFor(x => x.ASJobSuccessful).NotNull().SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.ASJobError).NotNull().SetValidator(new ActionSequenceValidator());
            // Rules declared inside this When block run only when UseSMTP is true, so SMTPServer
            // may be null otherwise.
            When(x => x.UseSMTP,
                 () => {
                     RuleFor(x => x.SMTPServer).NotNull();
                 });
        }
    }
}
