/*
 * Validates one fingerprint data pattern: it needs an owning fingerprint and non-empty data, and
 * its start and end positions must be consistent. When both positions have the same sign, the data
 * must also fit between them.
 */
using MelvoRa.Gemini;
using FluentValidation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators
{
    class FingerprintDataValidator : AbstractValidator<FingerPrintData>
    {
        public FingerprintDataValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;
            RuleFor(fpd => fpd.Fingerprint).NotNull();
            RuleFor(fpd => fpd.Data).NotNull().NotEmpty();
            // Passes if FirstPos is positive or LastPos is negative. Zero for both fails, and so
            // does a negative start with a non-negative end. A positive start with a negative end
            // passes, and the When below then skips it.
            RuleFor(fpd => fpd).Must(fpd => fpd.FirstPos > 0 || fpd.LastPos < 0)
                .WithMessage(fpd => $"[{fpd.ID}] start position must be before end position (sign)");
            When(fpd => (fpd.FirstPos > 0 && fpd.LastPos > 0) || (fpd.FirstPos < 0 && fpd.LastPos < 0), () =>
            {
                // Stop cascading means the fit check runs only if the order check passes. For
                // example, FirstPos 3 and LastPos 10 give a span of 8, so data up to 8 long fits.
                // If Data is null, the comparison with null is false and the fit check also fails.
                RuleFor(fpd => fpd).Must(fpd => fpd.LastPos >= fpd.FirstPos)
                    .WithMessage(fpd => $"[{fpd.ID}] start position must be before end position (value)")
                    .Must(fpd => fpd.LastPos - fpd.FirstPos + 1 >= (fpd.Data?.Length ?? null))
                    .WithMessage(fpd => $"[{fpd.ID}] Data must fit into search space defined by start and end position");
            });
        }
    }
}
