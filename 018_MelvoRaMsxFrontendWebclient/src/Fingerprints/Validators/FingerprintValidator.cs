/*
 * Validates a fingerprint by its runtime type. Categories go to the category validator. Plain
 * fingerprints get a display-name uniqueness check, and each of their patterns is validated
 * separately.
 */
using MelvoRa.Gemini;
using FluentValidation;
using TC;
using MelvoRa.Msx.Frontend.Webclient.Validation;

namespace MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators
{
    public class FingerprintValidator : AbstractValidator<FingerPrint>
    {
        public FingerprintValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;
            When(fp => fp is FingerPrintCategory, () =>
            {
                RuleFor(fp => (fp as FingerPrintCategory)!)
                    .SetValidator(new FingerprintCategoryValidator());
            });
            // This is an exact type match, so categories and any other subclasses never enter this
            // block. Only one of the two When branches can apply.
            When(fp => fp.GetType() == typeof(FingerPrint), () =>
            {
                // Written by the uniqueness predicate through its out parameter and read by the
                // failure message. That message is built only when the name is not unique.
                FingerPrint other = null;
                RuleFor(fp => fp)
                    .Must(fp => fp.HasUniqueName(TC.FingerPrint.MemberSchema.DisplayName, out other, true))
                    .WithMessage(fp =>
                        $"[{fp.ID}] Display name '{fp.DisplayName}' is used in {other!.ID} already");
                RuleForEach(fp => fp.Patterns).SetValidator(new FingerprintDataValidator());
            });
        }
    }
}
