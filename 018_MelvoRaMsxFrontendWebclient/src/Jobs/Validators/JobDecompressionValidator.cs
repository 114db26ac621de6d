/*
 * Validates a decompression job: both action sequences, the file selector and the options must be
 * set, and the first three are also checked by child validators.
 */
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
	public class JobDecompressionValidator : AbstractJobValidator<TC.JobDecompression>
	{
		public JobDecompressionValidator(IOptionsMonitor<Configurations.WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
		{
			ClassLevelCascadeMode = CascadeMode.Stop;
			RuleLevelCascadeMode = CascadeMode.Continue;

			RuleFor(x => x.ASJobSuccessful).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
			RuleFor(x => x.ASJobError).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
			RuleFor(x => x.FileSelector).NotNull().SetValidator(new Fingerprints.Validators.FpSlamaAttaBaseValidator<TC.FPSlamaAttaDecomp>());
			// Options only gets a null check, and its contents are not validated here.
			RuleFor(x => x.Options).NotNull();
		}
	}
}
