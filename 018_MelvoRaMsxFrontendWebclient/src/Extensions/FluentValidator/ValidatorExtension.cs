using System;
using System.Linq;
using FluentValidation;
using FluentValidation.Results;

namespace MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator
{
    /// <summary>
    /// Temporary ValidatorExtension file to clean up broken NuGet references
    /// </summary>
    public static class ValidatorExtension
    {
        /// <summary>
        /// ValidateAndThrow implementation with IValidator, so it can be used for generic IValidator<T> collections
        /// </summary>
        /// <param name="self">Current IValidator</param>
        /// <param name="obj">Object to validate</param>
        public static void ValidateAndThrowNonGeneric(this IValidator self, object obj)
        {
            // Wrapping the object in a ValidationContext<object> lets a validator held only as the
            // non-generic IValidator run without knowing T.
            var ctx = new ValidationContext<object>(obj);
            var valResult = self.Validate(ctx);
            if (!valResult.IsValid)
            {
                // Aggregate has no seed, which is fine here because an invalid result has at least
                // one error; each error goes on its own line prefixed with " --".
                string errDetail = valResult.Errors
                    .Select(x => Environment.NewLine + " --" + x.ErrorMessage)
                    .Aggregate((x, y) => x + y);

                throw new ValidationException("Errors during Validation: " + errDetail);
            }
        }

        /// <summary>
        /// A version of the 'Validate' extension that takes an IValidator
        /// instead of the current IValidator<T>
        /// </summary>
        /// <param name="self">Current IValidator</param>
        /// <param name="obj">Object to validate</param>
        /// <returns>A ValidationResult</returns>
        public static ValidationResult ValidateNonGeneric(this IValidator self, object obj)
        {
            // Same context wrapping as above, but the result is returned instead of thrown.
            var ctx = new ValidationContext<object>(obj);
            return self.Validate(ctx);
        }
    }
}
