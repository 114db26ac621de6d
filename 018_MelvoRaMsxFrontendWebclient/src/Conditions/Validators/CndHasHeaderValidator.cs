/*
 * Requires a has-header condition to name its header: a null or empty Name fails, whatever the
 * operator.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndHasHeaderValidator : AbstractConditionValidator<TC.CndHasHeader>, ILogicalConditionValidator<TC.CndHasHeader>
    {
        public CndHasHeaderValidator()
        {
            RuleFor(x => x.Name)
                .NotEmpty();
        }
    }
}
