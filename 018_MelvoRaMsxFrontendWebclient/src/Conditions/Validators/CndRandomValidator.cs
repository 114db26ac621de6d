/*
 * Accepts a random condition only when Percentage is from 1 to 99 inclusive, so 0 and 100 both
 * fail.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndRandomValidator : AbstractConditionValidator<TC.CndRandom>
    {
        public CndRandomValidator()
        {
            RuleFor(x => x.Percentage)
                .GreaterThanOrEqualTo(1)
                .LessThanOrEqualTo(99);
        }
    }
}
