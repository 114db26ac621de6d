/*
 * Declares no rules of its own, so a JobDLPAnalyse is checked only by rules the base constructor
 * registers, under the cascade modes set here.
 */
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
	public class JobDlpAnalyseValidator : AbstractJobValidator<TC.JobDLPAnalyse>
	{
		public JobDlpAnalyseValidator(IOptionsMonitor<Configurations.WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
		{
			ClassLevelCascadeMode = CascadeMode.Stop;
			RuleLevelCascadeMode = CascadeMode.Continue;
		}
	}
}
