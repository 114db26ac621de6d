/*
 * Checks a header condition: Name must always be non-empty, while Value must be non-empty unless
 * Operator is 11 or 12.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndHeaderValidator : AbstractConditionValidator<TC.CndHeader>, ILogicalConditionValidator<TC.CndHeader>
    {
        public CndHeaderValidator()
        {
            RuleFor(x => x.Name)
                .NotEmpty();

            // Both When clauses apply together, so either operator value skips this check.
            RuleFor(x => x.Value)
                .NotEmpty()
                .When(x => x.Operator != 11)
                .When(x => x.Operator != 12);
        }
    }
}
