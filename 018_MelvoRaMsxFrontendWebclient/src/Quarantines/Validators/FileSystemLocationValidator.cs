using MelvoRa.Msx.Frontend.Webclient.Validation;
using TC;
using FluentValidation;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators
{
    /// <summary>
    /// Provides a validator for <see cref="FileSystemLocation"/> objects
    /// that uses formatted error messages based on the current objects properties.
    /// </summary>
    public class FileSystemLocationValidator : AbstractLocationBaseValidator<FileSystemLocation>
    {
        /// <summary>
        /// Location type numbers accepted by the API rule set and by saved locations.
        /// </summary>
        private static readonly long[] AllowedLocationTypes = new long[]
        {
            0L,
            6L,
            7L,
            8L,
            9L
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystemLocationValidator"/> class.
        /// </summary>
        public FileSystemLocationValidator()
            : base()
        {
            RuleFor(x => x.Path).NotEmpty();
            // Captured by the rule and read by the message, which is only built after the check
            // fails and has set it.
            FileSystemLocation other = null;
            // Paths must be unique across file system locations, in addition to the display name
            // check in the base class.
            RuleFor(x => x).Must(x => x.HasUniqueName(FileSystemLocation.MemberSchema.Path, out other, false))
                .WithMessage(x => $"[{x.ID}] Path '{x.Path}' is used in {other.ID} already");

            // These rules run only when the matching rule set is requested; rules outside a rule
            // set form the default set.
            RuleSet("ApiValidation", () => RulesForApiValidation());
            RuleSet("ConfigValidation", () => RulesForConfigValidation());

            // here only the just saved validations
            RuleFor(x => x.LocType).Must(x => AllowedLocationTypes.Contains(x)).When(x => x.ID > 0);

            // Additional rules for specific location types
            RuleFor(x => x.ParkOptions)
                .SetValidator(new ParkOptionsValidator())
                .When(x => x.LocType == 0L);

            // Park options are checked only for type 0 and review options only for type 8.
            RuleFor(x => x.ReviewOptions)
                .SetValidator(new ReviewOptionsValidator())
                .When(x => x.LocType == 8L);
        }

        public void RulesForApiValidation()
        {
            RuleFor(x => x.LocType).Must(x => AllowedLocationTypes.Contains(x));
        }

        public void RulesForConfigValidation()
        {
            RuleFor(x => x.LocType).Must(Root.ValidateLocationType).When(x => x.ID > 0);
        }
    }
}
