/*
 * Rejects a sent-before condition whose SentBefore is null; any non-null date passes, with no
 * range check.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndDateSentBeforeValidator : AbstractConditionValidator<TC.CndDateSentBefore>
    {
        public CndDateSentBeforeValidator()
        {
            RuleFor(x => x.SentBefore)
                .NotNull();
        }
    }
}
