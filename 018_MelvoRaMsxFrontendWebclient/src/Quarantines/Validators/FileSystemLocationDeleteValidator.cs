using FluentValidation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators
{
    /// <summary>
    /// Provides a validator for <see cref="FileSystemLocation"/> objects
    /// that uses formatted error messages based on the current objects properties.
    /// </summary>
    public class FileSystemLocationDeleteValidator : AbstractLocationDeleteValidator<FileSystemLocation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystemLocationDeleteValidator"/> class.
        /// </summary>
        public FileSystemLocationDeleteValidator()
        {
            // Adds to the base rules: a location still bound to a classificator cannot be deleted.
            RuleFor(x => x.Classificator).Empty().WithMessage(x => $"Could not delete classificator location '{x.DisplayName}'.");
        }
    }
}
