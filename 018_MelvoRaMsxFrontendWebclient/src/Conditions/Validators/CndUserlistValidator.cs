/*
 * Accepts a userlist condition only when ListType is 0 or 1; any other value fails.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndUserlistValidator : AbstractConditionValidator<TC.CndUserlist>
    {
        public CndUserlistValidator()
        {
            RuleFor(x => x.ListType)
                .GreaterThanOrEqualTo(0)
                .LessThanOrEqualTo(1);
        }
    }
}
