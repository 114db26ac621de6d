using FluentValidation;

using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;

class SingleReferenceValidator : AbstractValidator<SellenorRFLSchemaElement>
{
	public SingleReferenceValidator(SellenorDBEntity e)
	{
		// Step 1: Set cascade mode for the entire validator
		ClassLevelCascadeMode = CascadeMode.Continue;

		// Step 2: Set cascade mode for each rule level
		RuleLevelCascadeMode = CascadeMode.Stop;

		When(r => r.IsPureRelation(), () =>
		{
		});

		// A stored value of 0 means no reference, so only non-zero IDs must resolve to a record.
		When(r => !r.IsPureRelation() && (long)r.GetData(e) != 0L, () =>
		{
			// The reference fails when no record of the related schema is found for the stored ID.
			RuleFor(r => e.DBContext.LoadEntityByID(r.RelatedSchema, (long)r.GetData(e)))
			.NotNull()
			.WithName(r => r.ColumnName);
		});
	}
} // class SingleReferenceValidator
