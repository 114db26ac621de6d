using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    /// <summary>
    /// Validator of a job, as handed out by <see cref="JobValidatorFactory"/>.
    /// </summary>
    public interface IJobValidator : IValidator
    {
    }

    /// <summary>
    /// Validator registered for the job type T.
    /// </summary>
    public interface IJobValidator<T> : IValidator<T>, IJobValidator
    {
    }
}
