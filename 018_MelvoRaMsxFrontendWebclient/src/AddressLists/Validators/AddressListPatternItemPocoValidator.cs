/*
 * Validates one address-list pattern item. Its item type must be set and pass the Root check. Some
 * types also require a display name, and a user-defined item requires an e-mail address too.
 */
namespace MelvoRa.Msx.Frontend.Webclient.AddressLists.Validators
{
    using FluentValidation;
    using TC;
    using TC.Poco;
    using TC.Poco.Extensions;

    public class AddressListPatternItemPocoValidator : AbstractValidator<AddressListPatternItem>
    {
        public AddressListPatternItemPocoValidator()
        {
            // A null ListItemType fails here without calling Root.ValidateMemberType.
            RuleFor(x => x.ListItemType).Must(i => i.HasValue && Root.ValidateMemberType(i.Value)).WithMessage("Pattern must contain valid 'ListItemType'");
            // DisplayName is required for groups, users, contacts, user-defined items and master
            // groups; for any other type an empty name passes.
            RuleFor(x => x.DisplayName).NotEmpty().When(x => x.IsGroup() || x.IsUser() || x.IsContact() || x.IsUserDefined() || x.IsMasterGroup()).WithMessage(x => $"A pattern of type '{x.GetTypeStringWithValue()}' must contain 'DisplayName'.");
            RuleFor(x => x.EMailAddress).NotEmpty().When(x => x.IsUserDefined()).WithMessage(x => $"A pattern of type '{x.GetTypeStringWithValue()}' must contain 'EMailAddress'.");
        }
    }
}
