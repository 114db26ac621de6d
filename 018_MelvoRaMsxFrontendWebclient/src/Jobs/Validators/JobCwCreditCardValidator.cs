/*
 * Validates a credit-card job, requiring the found action sequence and the options, plus both
 * fingerprint selections when SearchInAttachments is true; each message is prefixed with the job
 * ID.
 */
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
	public class JobCwCreditCardValidator : AbstractJobValidator<TC.JobCWCreditCard>
	{
		public JobCwCreditCardValidator(IOptionsMonitor<Configurations.WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
		{
			ClassLevelCascadeMode = CascadeMode.Stop;
			RuleLevelCascadeMode = CascadeMode.Continue;
			RuleFor(x => x.ASFound).NotNull().WithMessage(x => $"[{x.ID}] ASFound must be set.").SetValidator(new Actions.Validators.ActionSequenceValidator());
			// These rules are skipped when SearchInAttachments is false, so a null
			// AttachmentSelection or ArchiveExclusion then passes.
			When(x => x.SearchInAttachments, () =>
			{
				RuleFor(x => x.AttachmentSelection).NotNull().WithMessage(x => $"[{x.ID}] AttachmentSelection must be set when SearchInAttachments is true.").SetValidator(new Fingerprints.Validators.FpSlamaBaseValidator<TC.FPSlama>());
				RuleFor(x => x.ArchiveExclusion).NotNull().WithMessage(x => $"[{x.ID}] ArchiveExclusion must be set when SearchInAttachments is true.").SetValidator(new Fingerprints.Validators.FpSlamaBaseValidator<TC.FPSlama>());
			});
			// Options is checked last, and class-level Stop means a failure in any earlier rule
			// hides its errors.
			RuleFor(x => x.Options).NotNull().WithMessage(x => $"[{x.ID}] Options must be set.").SetValidator(new CreditCardOptionsValidator());
		}
	}
}
