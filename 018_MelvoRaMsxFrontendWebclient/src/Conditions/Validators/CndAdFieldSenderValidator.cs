/*
 * Requires a sender condition's Value to be non-empty, except when Operator is 11 or 12, where an
 * empty Value passes.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators;

public class CndAdFieldSenderValidator : AbstractConditionValidator<TC.CndADFieldSender>, ILogicalConditionValidator<TC.CndADFieldSender>
{
    public CndAdFieldSenderValidator()
    {
        RuleFor(x => x.Value)
            .NotEmpty()
            .When(x => x.Operator != 11)
            .When(x => x.Operator != 12);
    }
}
