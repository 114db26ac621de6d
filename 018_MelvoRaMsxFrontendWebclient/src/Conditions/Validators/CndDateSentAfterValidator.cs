/*
 * Rejects a sent-after condition whose SentAfter is null; any non-null date passes, with no range
 * check.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndDateSentAfterValidator : AbstractConditionValidator<TC.CndDateSentAfter>
    {
        public CndDateSentAfterValidator()
        {
            RuleFor(x => x.SentAfter)
                .NotNull();
        }
    }
}
