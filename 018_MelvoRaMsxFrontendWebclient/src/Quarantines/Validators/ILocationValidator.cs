using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators
{
    public interface ILocationValidator : IValidator
    {
    }

    /// <summary>
    /// Validator registered for the location type T.
    /// </summary>
    public interface ILocationValidator<T> : IValidator<T>, ILocationValidator
    {
    }

    public interface ILocationDeleteValidator : IValidator
    {
    }

    /// <summary>
    /// Delete validator registered for the location type T.
    /// </summary>
    public interface ILocationDeleteValidator<T> : IValidator<T>, ILocationDeleteValidator
    {
    }
}
