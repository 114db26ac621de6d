/*
 * Validates a recipient-count job: the restriction action sequence must be set and the recipient
 * limit must lie from 1 to 10000.
 */
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
	public class JobCwRecipientCountValidator : AbstractJobValidator<TC.JobCWRecipientCount>
	{
		public JobCwRecipientCountValidator(IOptionsMonitor<Configurations.WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
		{
			ClassLevelCascadeMode = CascadeMode.Stop;
			RuleLevelCascadeMode = CascadeMode.Continue;
			RuleFor(x => x.ASRecipientRestriction).NotNull().WithMessage(x => $"[{x.ID}] ASRecipientRestriction must be set.").SetValidator(new Actions.Validators.ActionSequenceValidator());
			// WithMessage binds only to LessThanOrEqualTo, so 10001 gets the custom text while 0
			// gets the default GreaterThan message.
			RuleFor(x => x.RecipientsLimit).NotNull().GreaterThan(0).LessThanOrEqualTo(10000).WithMessage(x => $"[{x.ID}] RecipientsLimit must be between 1 and 10000.");
		}
	}
}
