/*
 * Validates a content job: the restriction action sequence and a non-empty forbidden word list are
 * always required, and both fingerprint selections are required only when attachments are
 * searched.
 */
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
	public class JobCwContentValidator : AbstractJobValidator<TC.JobCWContent>
	{
		public JobCwContentValidator(IOptionsMonitor<Configurations.WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
		{
			// Stop makes the first failing rule end validation, so ForbiddenWordLists is reported
			// only after the earlier rules pass.
			ClassLevelCascadeMode = CascadeMode.Stop;
			RuleLevelCascadeMode = CascadeMode.Continue;
			RuleFor(x => x.ASContentRestriction).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
			When(x => x.SearchInAttachments, () =>
			{
				RuleFor(job => job.FPSlama).NotNull().SetValidator(new Fingerprints.Validators.FpSlamaBaseValidator<TC.FPSlama>());
				RuleFor(job => job.ArchiveSlama).NotNull().SetValidator(new Fingerprints.Validators.FpSlamaBaseValidator<TC.FPSlama>());
			});
			RuleFor(x => x.ForbiddenWordLists).NotNull().NotEmpty();
		}
	}
}
