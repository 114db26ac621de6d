/*
 * Common base joining FluentValidation's AbstractValidator with IConditionValidator for any
 * ConditionBase subtype.
 */
using FluentValidation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public abstract class AbstractConditionValidator<T> : AbstractValidator<T>, IConditionValidator<T>
        where T : ConditionBase
    {
        protected AbstractConditionValidator() { }
    }
}
