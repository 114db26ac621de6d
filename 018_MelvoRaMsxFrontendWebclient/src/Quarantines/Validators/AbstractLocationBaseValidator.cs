/*
 * Shared location rules: unique display name, MaxAge of 1 to 90 days, and SafeOptions whenever
 * SafeJob is set; subclasses add their own rules in their own constructors.
 */
using MelvoRa.Msx.Frontend.Webclient.Validation;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators
{
    public abstract class AbstractLocationBaseValidator<T> : AbstractValidator<T>, ILocationValidator<T> where T : LocationBase
    {
        public AbstractLocationBaseValidator()
            : base()
        {
            // All rules run, but each chain stops at its first failure, so a MaxAge of 0 never
            // reaches the upper-bound check.
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            // Filled by the uniqueness check so that the failure message can name the clashing
            // location's ID.
            LocationBase other = null;
            RuleFor(x => x).Must(x => ((LocationBase)x).HasUniqueName(LocationBase.MemberSchema.DisplayName, out other, true))
                .WithMessage(x => $"[{x.ID}] Display name '{x.DisplayName}' is used in {other.ID} already");
            RuleFor(x => x.MaxAge)
                .GreaterThan(0)
                .LessThanOrEqualTo(90)
                .WithMessage(x => $"[{x.ID}] '{nameof(x.MaxAge)}' must be between 1 and 90 days");
            RuleFor(x => x.SafeOptions).NotNull()
                .When(x => x.SafeJob != null)
                .WithMessage(x => $"[{x.ID}] '{nameof(x.SafeOptions)}' must be set when '{nameof(x.SafeJob)}' is set");
        }
    }
}
