namespace MelvoRa.Msx.Frontend.Webclient.AddressLists.Validators
{
    using System.Linq;
    using FluentValidation;
    using TC;
    using TC.Poco;

    /// <summary>
    /// Checks every pattern record of an address list; blank lines are ignored.
    /// </summary>
    public class AddressListBaseValidator : AbstractValidator<TC.AddressListBase>
    {
        public AddressListBaseValidator()
        {
            RuleForEach(x => AddressListConverter.AsRawList(x.Patterns)).SetValidator(new AddressListPatternValidator()).OverridePropertyName("Patterns");
        }

        /// <summary>
        /// One record "type;address;DN;GUID[;display name]": at least four fields, a known member
        /// type, and the fields that type needs.
        /// </summary>
        public class AddressListPatternValidator : AbstractValidator<string>
        {
            public AddressListPatternValidator()
            {
                RuleFor(p => p).Must(IsWellFormed).WithMessage(p => $"Pattern '{p}' must contain a valid 'ListItemType' and at least 4 fields.");
                RuleFor(p => AddressListConverter.FromString(p).AsItemList().First()).SetValidator(new AddressListPatternItemPocoValidator()).When(IsWellFormed).OverridePropertyName("Pattern");
            }

            private static bool IsWellFormed(string pattern)
            {
                string[] fields = pattern.Split(';');
                return fields.Length >= 4 && long.TryParse(fields[0], out long type) && Root.ValidateMemberType(type);
            }
        }
    }
}
