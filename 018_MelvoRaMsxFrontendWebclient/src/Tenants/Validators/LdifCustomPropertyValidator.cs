/*
 * Requires both names of an LDIF custom property to be non-empty.
 */
using FluentValidation;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;

public class LdifCustomPropertyValidator : AbstractValidator<LdifCustomProperty>, ILdifCustomPropertyValidator<LdifCustomProperty>
{
    public LdifCustomPropertyValidator()
    {
        RuleFor( property => property.DirectoryName ).NotEmpty();
        RuleFor( property => property.LdifName ).NotEmpty();
    }
}
