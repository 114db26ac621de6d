using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Validation
{
    /// <summary>
    /// Validator of a Gemini entity, looked up by the entity's runtime type.
    /// </summary>
    public interface IGeminiValidator : IValidator
    {
    }

    /// <summary>
    /// Validator registered for the entity type T.
    /// </summary>
    public interface IGeminiValidator<T> : IValidator<T>, IGeminiValidator
    {
    }
}
