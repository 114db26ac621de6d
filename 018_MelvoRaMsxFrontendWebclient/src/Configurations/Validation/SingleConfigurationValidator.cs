using FluentValidation;

using MelvoRa.Gemini;

using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;

/// <summary>
/// Sets only the cascade modes; no rules are defined, so every context passes.
/// </summary>
public class SingleConfigurationValidator : AbstractValidator<SellenorDBContext>, ISingleConfigurationValidator
{
	public SingleConfigurationValidator(
		IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
	{
		// Step 1: Set cascade mode for the entire validator
		ClassLevelCascadeMode = CascadeMode.Continue;

		// Step 2: Set cascade mode for each rule level
		RuleLevelCascadeMode = CascadeMode.Stop;
	} // ctor
} // class SingleConfigurationValidator
