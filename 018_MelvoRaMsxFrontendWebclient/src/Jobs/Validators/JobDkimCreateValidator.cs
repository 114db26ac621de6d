/*
 * Validates a DKIM signing job by requiring the success action sequence and a non-empty domain,
 * selector and private key.
 */
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
	public class JobDkimCreateValidator : AbstractJobValidator<TC.JobDkimCreate>
	{
		public JobDkimCreateValidator(IOptionsMonitor<Configurations.WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
		{
			ClassLevelCascadeMode = CascadeMode.Stop;
			RuleLevelCascadeMode = CascadeMode.Continue;

			RuleFor(x => x.ASJobSuccessful).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
			// Class-level Stop means an empty Domain hides any Selector or PrivateKey error in the
			// same run.
			RuleFor(x => x.Domain).NotNull().NotEmpty();
			RuleFor(x => x.Selector).NotNull().NotEmpty();
			RuleFor(x => x.PrivateKey).NotNull().NotEmpty();
		}
	}
}
