/*
 * Validates a fingerprint category: its display name must be unique and must be neither null nor
 * empty. Both rules are always evaluated.
 */
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators
{
    class FingerprintCategoryValidator : AbstractValidator<FingerPrintCategory>
    {
        public FingerprintCategoryValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;
            // The Must predicate fills this captured local through its out parameter. The message
            // lambda then reads it, and that lambda runs only after the predicate has failed.
            FingerPrintCategory other = null;
            RuleFor(fpc => fpc)
                .Must(fpc => fpc.HasUniqueName(FingerPrint.MemberSchema.DisplayName, out other, false))
                .WithMessage(fpc =>
                    $"[{fpc.ID}] Display name '{fpc.DisplayName}' is used in {other!.ID} already");
            RuleFor(fpc => fpc.DisplayName).NotNull().NotEmpty();
        }
    }
}
