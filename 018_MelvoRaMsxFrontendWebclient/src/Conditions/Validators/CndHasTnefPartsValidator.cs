/*
 * Adds no rules of its own, so CndHasTNEFParts conditions get only the base checks.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndHasTnefPartsValidator : AbstractConditionValidator<TC.CndHasTNEFParts>
    {
        public CndHasTnefPartsValidator()
        {
        }
    }
}
