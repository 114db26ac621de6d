using FluentValidation;

using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;

/// <summary>
/// xml tool configuration structure validator: ALL-style
/// </summary>
class ToolConfigurationStructureValidator : GeminiStructureValidator<SellenorDBEntity>
{
	/// <summary>
	/// Inherits the per-property enumeration rule from the base constructor, which runs first;
	/// these settings then override the same cascade modes again.
	/// </summary>
	public ToolConfigurationStructureValidator()
	{
		// Step 1: Set cascade mode for the entire validator
		ClassLevelCascadeMode = CascadeMode.Continue;

		// Step 2: Set cascade mode for each rule level
		RuleLevelCascadeMode = CascadeMode.Stop;
	} // ctor
} // class ToolConfigurationStructureValidator
