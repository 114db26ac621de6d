/*
 * Requires a subject condition's Value to be non-empty whatever its Operator; null or empty text
 * fails.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndSubjectValidator : AbstractConditionValidator<TC.CndSubject>, ILogicalConditionValidator<TC.CndSubject>
    {
        public CndSubjectValidator()
        {
            RuleFor(x => x.Value)
                .NotEmpty();
        }
    }
}
