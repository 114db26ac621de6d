/*
 * Checks that an address list has patterns, children or both, then validates each non-empty
 * pattern line on its own.
 */
namespace MelvoRa.Msx.Frontend.Webclient.AddressLists.Validators
{
    using System;
    using FluentValidation;
    using TC;

    public class AddressListValidator : AbstractValidator<AddressList>
    {
        public AddressListValidator()
        {
            this.ClassLevelCascadeMode = CascadeMode.Continue;
            this.RuleLevelCascadeMode = CascadeMode.Stop;
            // Together with the next rule, this fails only when Patterns and ChildrenList are both
            // empty.
            this.RuleFor(x => x.Patterns).NotEmpty().Unless(x => x.ChildrenList.Count != 0);
            this.RuleFor(x => x.ChildrenList).NotEmpty().Unless(x => !string.IsNullOrEmpty(x.Patterns));
            // For example, "a\r\n\r\nb" yields two lines, "a" and "b". A null Patterns yields
            // none, and failures are reported under the name "Patterns".
            this.RuleForEach(x => (x.Patterns ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)).SetValidator(new AddressListBaseValidator.AddressListPatternValidator()).WithName(x => "Patterns");
        }
    }
}
