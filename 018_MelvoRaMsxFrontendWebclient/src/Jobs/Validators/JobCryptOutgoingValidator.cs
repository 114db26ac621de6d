/*
 * Adds outgoing crypt job checks after the inherited JobCryptValidator rules. ChannelMap patterns
 * must be unique and each entry valid, ActOnTnef must be valid and not 2, and MailHandling must be
 * a valid outgoing mode that is 0 when Method is 0.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Options;
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobCryptOutgoingValidator : JobCryptValidator<TC.JobCryptOutgoing>
    {
        public JobCryptOutgoingValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            this.ClassLevelCascadeMode = CascadeMode.Stop;
            this.RuleLevelCascadeMode = CascadeMode.Continue;
            // Each entry is counted against the whole list, itself included, so only a count of 1
            // passes; with patterns "Mail" and "MAIL", both entries count 2 and both fail.
            this.RuleForEach(x => x.ChannelMap).Must((x, cm) => x.ChannelMap.Count(y => PatternComparer(y, cm)) == 1).WithMessage(x => $"[{x.ID}] Each Pattern in ChannelMap must be unique (case insensitive).").SetValidator(new CryptChannelMapValidator());
            this.RuleFor(x => x.ActOnTnef).NotNull().Must(v => TC.Root.ValidateCryptAction(v) && v != 2).WithMessage(x => $"[{x.ID}] ActOnTnef must be set to a valid value and cannot be 'Process'.");
            this.RuleFor(x => x.MailHandling).NotNull().Must(TC.Root.ValidateCryptOutMode).WithMessage(x => $"[{x.ID}] MailHandling must be set to a valid value.").Must(v => v == 0).When(x => x.Method == 0, ApplyConditionTo.CurrentValidator).WithMessage(x => $"[{x.ID}] MailHandling must be set to 'Encrypt' when Method is 'PGP'.");
        }

        private static bool PatternComparer(TC.CryptChannelMap current, TC.CryptChannelMap other)
        {
            // Two null patterns compare equal, so entries without a pattern also count as
            // duplicates of each other.
            return string.Equals(current.Pattern, other.Pattern, StringComparison.OrdinalIgnoreCase);
        }
    }
}
