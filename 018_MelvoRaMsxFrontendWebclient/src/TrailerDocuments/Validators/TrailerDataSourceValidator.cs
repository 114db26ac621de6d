/*
 * Validates a trailer data source: its display name and unique ID must not clash with another
 * entry, the unique ID and each allowed name may use only ASCII letters, digits, underscore and
 * hyphen, and a database must be set. All rules run, but each rule chain stops at its first
 * failure.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Validators
{
    public class TrailerDataSourceValidator : AbstractValidator<TC.TrailerDataSource>
    {
        /// <summary>
        /// Built from ASCII codes 48–57, 65–90 and 97–122 (digits, upper- and lowercase letters)
        /// plus '_' and '-', so "trailer_01" passes and "trailer 01" fails on the space.
        /// </summary>
        private static readonly HashSet<char> AllowedCharsUniqueId = new HashSet<char>(
            Enumerable.Range(48, 10).Select(asciiCode => (char) asciiCode)
                .Union(Enumerable.Range(65, 26).Select(asciiCode => (char) asciiCode))
                .Union(Enumerable.Range(97, 26).Select(asciiCode => (char) asciiCode))
                .Union(new char[]{'_', '-'}));

        private static readonly HashSet<char> AllowedCharsAttributes = new HashSet<char>(
            Enumerable.Range(48, 10).Select(asciiCode => (char) asciiCode)
                .Union(Enumerable.Range(65, 26).Select(asciiCode => (char) asciiCode))
                .Union(Enumerable.Range(97, 26).Select(asciiCode => (char) asciiCode))
                .Union(new char[]{'_', '-'}));

        public TrailerDataSourceValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            // These are filled through the out arguments below and read by the matching message
            // lambdas, which run only after their Must has failed.
            TC.TrailerDataSource sameDisplayName = null;
            TC.TrailerDataSource sameUniqueId = null;

            RuleFor(x => x)
                .Must(x =>
                {
                    return x.HasUniqueName(TC.TrailerDataSource.MemberSchema.DisplayName, out sameDisplayName);
                })
                .WithMessage(x => $"[{x.ID}] Display name '{x.DisplayName}' is used in {sameDisplayName.ID} already")
                .Must(x =>
                {
                    return x.HasUniqueName(TC.TrailerDataSource.MemberSchema.UniqueId, out sameUniqueId);
                })
                .WithMessage(x => $"[{x.ID}] Unique ID '{x.UniqueId}' is used in {sameUniqueId.ID} already")
                ;

            // NotEmpty runs first so an empty ID fails there, since All would accept an empty
            // string as vacuously true.
            RuleFor(x => x.UniqueId)
                .NotEmpty()
                .Must(AllowedCharsForUniqueIdOnly)
                .WithMessage(x => $"[{x.ID}] Unique ID may contain [A-Z, a-z, 0-9, _, -] only");

            RuleFor(x => x.AllowedNames)
                .NotNull()
                .NotEmpty()
                ;

            // Each name is checked separately, and an empty name passes because no character is
            // tested.
            RuleForEach(x => x.AllowedNames)
                .Must(AllowedCharsForAttributesOnly)
                .WithMessage(x => $"[{x.ID}] Attributes may contain [A-Z, a-z, 0-9, _, -] only");

            RuleFor(x => x.Database)
                .NotNull()
                ;
        }

        private static bool AllowedCharsForUniqueIdOnly(string name) => name.All(AllowedCharsUniqueId.Contains);

        private static bool AllowedCharsForAttributesOnly(string name) => name.All(AllowedCharsAttributes.Contains);
    }
}
