/*
 * Requires a variable condition to have both a non-empty Value and a non-empty Name; each failing
 * property gives its own error.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndVariableValidator : AbstractConditionValidator<TC.CndVariable>
    {
        public CndVariableValidator()
        {
            RuleFor(x => x.Value)
                .NotEmpty();
            RuleFor(x => x.Name)
                .NotEmpty();
        }
    }
}
