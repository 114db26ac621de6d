/*
 * Validates a trailer image category by requiring a non-empty, unique display name and reporting
 * the ID of any clashing entry.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Validators
{
    public class TrailerImageCategoryValidator : AbstractValidator<TC.TrailerImageCategory>
    {
        public TrailerImageCategoryValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            // The Must and its message share this local, so the out value written by HasUniqueName
            // names the entry shown in the error text.
            TC.TrailerImageCategory other = null;

            RuleFor(x => x)
                .Must(x =>
                {
                    return x.HasUniqueName(TC.TrailerImageCategory.MemberSchema.DisplayName, out other);
                })
                .WithMessage(x => $"[{x.ID}] Display name '{x.DisplayName}' is used in {other.ID} already")
                ;

            RuleFor(x => x.DisplayName)
                .NotNull()
                .NotEmpty()
                ;
        }
    }
}
