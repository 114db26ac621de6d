/*
 * Rejects a global-rule condition with a null Rule; the contents of a non-null Rule get no checks
 * here.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndGlobalRuleValidator : AbstractConditionValidator<TC.CndGlobalRule>
    {
        public CndGlobalRuleValidator()
        {
            RuleFor(x => x.Rule)
                .NotNull();
        }
    }
}
