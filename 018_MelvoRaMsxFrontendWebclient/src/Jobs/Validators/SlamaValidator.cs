/*
 * Checks a TC.SLAMA: its PList must be present, and that list needs at least one child entry
 * unless its Patterns text is filled in.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

/// <summary>
/// Validator for the <see cref="TC.SLAMA"/> class.
/// </summary>
public class SlamaValidator : AbstractValidator<TC.SLAMA>
{
    /// <inheritdoc />
    public SlamaValidator()
    {
        this.
            RuleFor(x => x.PList)
            .NotNull()
            .ChildRules(listValidator => ChildrenListRule(listValidator));
    }

    private void ChildrenListRule(InlineValidator<TC.AddressList> listValidator)
    {
        // The When condition covers both checks, so a non-blank Patterns value lets ChildrenList
        // be null or empty.
        listValidator
            .RuleFor(x => x.ChildrenList)
            .NotNull()
            .NotEmpty()
            .When(x => string.IsNullOrWhiteSpace(x.Patterns))
            .WithMessage("Must set addresses in or select address lists to use.");
    }
}
