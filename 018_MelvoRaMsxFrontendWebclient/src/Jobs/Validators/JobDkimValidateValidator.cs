/*
 * Validates a DKIM verification job, requiring both the success and error action sequences to be
 * set and to pass the action sequence validator.
 */
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
	public class JobDkimValidateValidator : AbstractJobValidator<TC.JobDkimValidate>
	{
		public JobDkimValidateValidator(IOptionsMonitor<Configurations.WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
		{
			ClassLevelCascadeMode = CascadeMode.Stop;
			RuleLevelCascadeMode = CascadeMode.Continue;

			RuleFor(x => x.ASJobSuccessful).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
			// This rule is reached only if ASJobSuccessful passed, because of class-level Stop.
			RuleFor(x => x.ASJobError).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
		}
	}
}
