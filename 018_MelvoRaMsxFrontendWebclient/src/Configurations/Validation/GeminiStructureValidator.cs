using FluentValidation;


using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;

/// <summary>
/// Checks every schema property of an entity; each element gets its own validator bound to that
/// entity.
/// </summary>
abstract class GeminiStructureValidator<T> : AbstractValidator<T> where T : SellenorDBEntity
{
	protected GeminiStructureValidator()
	{
		// Step 1: Set cascade mode for the entire validator
		ClassLevelCascadeMode = CascadeMode.Continue;

		// Step 2: Set cascade mode for each rule level
		RuleLevelCascadeMode = CascadeMode.Stop;

		// Failures are named after the entity's GeminiID, so a message points to the record, not
		// the element index.
		RuleForEach(e => e.Schema.PropertyElements)
			.SetValidator(e => new PropertyGeminiStructureValidator(e))
			.WithName(e => e.GeminiID);
	} // ctor
} // class GeminiStructureValidator
