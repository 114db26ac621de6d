/*
 * Requires a raw-tag condition to have both a non-empty Name and a non-empty Value, each reported
 * separately.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndRawTagValidator : AbstractConditionValidator<TC.CndRawTag>
    {
        public CndRawTagValidator()
        {
            RuleFor(x => x.Name)
                .NotEmpty();
            RuleFor(x => x.Value)
                .NotEmpty();
        }
    }
}
