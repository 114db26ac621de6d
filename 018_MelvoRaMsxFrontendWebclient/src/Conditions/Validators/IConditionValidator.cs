using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    /// <summary>
    /// Validator of one condition type.
    /// </summary>
    public interface IConditionValidator<T> : IValidator<T>
    {
    }

    /// <summary>
    /// Validator of a condition type that may stand inside a logical condition.
    /// </summary>
    public interface ILogicalConditionValidator<T> : IConditionValidator<T>
    {
    }
}
