/*
 * Rejects a command condition whose Value is null, empty or its type's default, per
 * FluentValidation's NotEmpty.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndCommandValidator : AbstractConditionValidator<TC.CndCommand>
    {
        public CndCommandValidator()
        {
            RuleFor(x => x.Value)
                .NotEmpty();
        }
    }
}
