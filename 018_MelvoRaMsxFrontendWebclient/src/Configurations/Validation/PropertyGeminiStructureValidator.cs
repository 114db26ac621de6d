using System.Reflection;
using FluentValidation;

using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;

/// <summary>
/// Only enumeration properties are checked; other elements pass with no rule applied.
/// </summary>
class PropertyGeminiStructureValidator : AbstractValidator<SellenorRFLSchemaElement>
{
	public PropertyGeminiStructureValidator(SellenorDBEntity e)
	{
		// Step 1: Set cascade mode for the entire validator
		ClassLevelCascadeMode = CascadeMode.Continue;

		// Step 2: Set cascade mode for each rule level
		RuleLevelCascadeMode = CascadeMode.Stop;

		When(r => r.IsEnumeration, () =>
		{
			// The enum must be a nested type of the "Root" type in the schema's namespace, looked
			// up in the entity's own assembly. Null and empty names fail before that lookup runs
			// because rule-level cascade stops.
			RuleFor(r => r.EnumerationType)
				.NotNull()
				.NotEmpty()
				.Must(enumName => Assembly.GetAssembly(e.GetType())
				.GetType(e.Schema.NamespaceName + ".Root")
				.GetNestedType(enumName) != null)
				.WithMessage(r => $"unknwon enumeration '{r.EnumerationType}'")
				.WithName(r => r.ColumnName);
		});
	}
} // class PropertyGeminiStructureValidator
