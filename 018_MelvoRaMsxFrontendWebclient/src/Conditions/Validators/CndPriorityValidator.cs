/*
 * Accepts a priority condition only when Value lies from 0 to 4 inclusive; -1 or 5 fails.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndPriorityValidator : AbstractConditionValidator<TC.CndPriority>
    {
        public CndPriorityValidator()
        {
            RuleFor(x => x.Value)
                .GreaterThanOrEqualTo(0)
                .LessThanOrEqualTo(4);
        }
    }
}
