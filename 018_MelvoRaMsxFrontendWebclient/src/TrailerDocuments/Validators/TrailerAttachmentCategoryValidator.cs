/*
 * Checks trailer attachment categories: the display name must not be used by another category and
 * must be neither null nor empty. With Continue at class level, both rules always run; with Stop
 * at rule level, each chain ends at its first failure. The message reads other.ID, which the Must
 * call sets through its out parameter.
 */
using MelvoRa.Msx.Frontend.Webclient.Validation;
using FluentValidation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Validators
{
    public class TrailerAttachmentCategoryValidator : AbstractValidator<TrailerAttaCategory>
    {
        public TrailerAttachmentCategoryValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            TrailerAttaCategory other = null;
            RuleFor(x => x)
                .Must(x => x.HasUniqueName(TrailerAttaCategory.MemberSchema.DisplayName, out other))
                    .WithMessage(x => $"[{x.ID}] Display name '{x.DisplayName}' is used in {other.ID} already");
            RuleFor(x => x.DisplayName)
                .NotNull()
                    .NotEmpty();
        }
    }
}
