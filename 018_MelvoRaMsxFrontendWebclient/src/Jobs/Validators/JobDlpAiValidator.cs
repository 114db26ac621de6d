/*
 * Validates a JobDlpAi: two action sequences, Guardrail and Classifier must be set, Confidence
 * must be positive and at least Probable, and Encrypt needs a guardrail password.
 */
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
	public class JobDlpAiValidator : AbstractJobValidator<TC.JobDlpAi>
	{
		public JobDlpAiValidator(IOptionsMonitor<Configurations.WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
		{
			ClassLevelCascadeMode = CascadeMode.Stop;
			RuleLevelCascadeMode = CascadeMode.Continue;

			RuleFor(x => x.ASJobRestricted).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
			RuleFor(x => x.ASProbable).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());

			RuleFor(x => x.Guardrail).NotNull();
			RuleFor(x => x.Classifier).NotNull();

			RuleFor(x => x.Confidence).GreaterThan(0);

			// The check compares two fields on the whole object, so Confidence 5 with Probable 7
			// fails, while 7 with 7 passes.
			RuleFor(x => x)
				.Must(x => x.Confidence >= x.Probable).WithMessage("Confidence must be greater than or equal to Probable.");

			When(x => x.Method == (long)TC.Root.DataProtectionMethod.Encrypt, () =>
			{
				// If Guardrail is null, its earlier NotNull rule fails and Stop ends validation,
				// so this rule never reads Password from a null Guardrail.
				RuleFor(x => x.Guardrail.Password).NotEmpty().WithMessage("Password of engine must not be empty when using method Encrypt");
			});
		}
	}
}
