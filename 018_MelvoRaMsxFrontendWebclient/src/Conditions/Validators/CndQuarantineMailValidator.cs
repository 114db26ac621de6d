/*
 * Requires QuarantineMailActionFlag to lie between 1 and 7 inclusive, compared as long; 0 or 8
 * fails.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndQuarantineMailValidator : AbstractConditionValidator<TC.CndQuarantineMail>
    {
        public CndQuarantineMailValidator()
        {
            RuleFor(x => x.QuarantineMailActionFlag)
                .InclusiveBetween(1L, 7L);
        }
    }
}
