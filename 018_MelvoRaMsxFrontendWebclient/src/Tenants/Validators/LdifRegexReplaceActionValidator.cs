/*
 * Requires a regex replace action to have a directory name and a pattern.
 */
using FluentValidation;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;

public class LdifRegexReplaceActionValidator: AbstractValidator<LdifRegexReplaceAction>, ILdifRegexReplaceActionValidator<LdifRegexReplaceAction>
{
    public LdifRegexReplaceActionValidator()
    {
        RuleFor( action => action.DirectoryName ).NotEmpty();
        RuleFor( action => action.Pattern ).NotEmpty();
    }
}
