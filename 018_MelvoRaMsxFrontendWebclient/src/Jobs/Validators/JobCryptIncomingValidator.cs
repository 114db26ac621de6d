/*
 * Adds Method, ActOnTnef and MailHandling checks for an incoming crypt job. The inherited
 * JobCryptValidator rules are registered first, so with Stop any failure there skips these checks.
 */
using Microsoft.Extensions.Options;
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Configurations;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobCryptIncomingValidator : JobCryptValidator<TC.JobCryptIncoming>
    {
        public JobCryptIncomingValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) 
        {
            this.ClassLevelCascadeMode = CascadeMode.Stop;
            this.RuleLevelCascadeMode = CascadeMode.Continue;
            this.RuleFor(x => x.Method).NotNull().WithMessage(x => $"[{x.ID}] Method must be set.").Must(TC.Root.ValidateCryptMethod).WithMessage(x => $"[{x.ID}] Method must be either 'S/MIME', 'PGP/MIME' or 'PGP'.");
            // Value 2, which the message names 'Process', is refused even when ValidateCryptAction
            // accepts it.
            this.RuleFor(x => x.ActOnTnef).NotNull().Must(v => TC.Root.ValidateCryptAction(v) && v != 2).WithMessage(x => $"[{x.ID}] ActOnTnef must be set to a valid value and cannot be 'Process'.");
            // The When applies only to the Must just before it: MailHandling must always pass
            // ValidateCryptInMode, and must also be 0 when Method is 0.
            this.RuleFor(x => x.MailHandling).NotNull().Must(TC.Root.ValidateCryptInMode).WithMessage(x => $"[{x.ID}] MailHandling must be set to a valid value.").Must(v => v == 0).When(x => x.Method == 0, ApplyConditionTo.CurrentValidator).WithMessage(x => $"[{x.ID}] MailHandling must be set to 'Decrypt' when Method is 'PGP'.");
        }
    }
}
