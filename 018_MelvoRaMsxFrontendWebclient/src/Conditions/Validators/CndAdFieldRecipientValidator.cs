/*
 * Requires a non-empty Value on CndADFieldRecipient conditions unless Operator is 11 or 12; both
 * When clauses must hold for the rule to run.
 */
using FluentValidation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndAdFieldRecipientValidator : AbstractConditionValidator<CndADFieldRecipient>, ILogicalConditionValidator<CndADFieldRecipient>
    {
        public CndAdFieldRecipientValidator()
        {
            RuleFor(x => x.Value)
                .NotEmpty()
                .When(x => x.Operator != 11L)
                .When(x => x.Operator != 12L);
        }
    }
}
