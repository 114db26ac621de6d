/*
 * Checks that CreditCardOptions numbers fall within fixed inclusive ranges: MaximumKBytes 1 to
 * 2,100,000,000, DigitsToReveal 1 to 16 and ProximitySize 1 to 1000. Each rule stops at its first
 * failing bound, and all three rules always run.
 */
using FluentValidation;
using global::TC;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class CreditCardOptionsValidator : AbstractValidator<CreditCardOptions>
{
    public CreditCardOptionsValidator()
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        // Example: 0 fails GreaterThan and stops, so LessThanOrEqualTo is never evaluated for it.
        RuleFor(x => x.MaximumKBytes)
            .GreaterThan(0).LessThanOrEqualTo(2_100_000_000)
            .WithMessage(x => $"[{x.ID}] MaximumKBytes must be greater than 0 and less than or equal to 2,100,000,000.");

        RuleFor(x => x.DigitsToReveal)
            .GreaterThan(0).LessThanOrEqualTo(16)
            .WithMessage(x => $"[{x.ID}] DigitsToReveal must be greater than 0 and less than or equal to 16.");

        RuleFor(x => x.ProximitySize)
            .GreaterThan(0).LessThanOrEqualTo(1000)
            .WithMessage(x => $"[{x.ID}] ProximitySize must be greater than 0 and less than or equal to 100.");
    }
}
