/*
 * Checks an LDIF export config: both retry settings must be positive, and every custom property
 * and regex replace action is validated.
 */
using FluentValidation;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;

public class LdifExportConfigValidator: AbstractValidator<LdifExportConfig>, ILdifExportConfigValidator<LdifExportConfig>
{
    public LdifExportConfigValidator()
    {
        // GreaterThan(0) rejects zero as well as negatives.
        RuleFor( setting => setting.RetryCountEmptyDynamicGroups ).GreaterThan( 0 );
        RuleFor( setting => setting.RetryWaitSecondsDynamicGroup ).GreaterThan( 0 );

        RuleForEach( setting => setting.ContactCustomProperties ).SetValidator( new LdifCustomPropertyValidator() );
        RuleForEach( setting => setting.MailboxCustomProperties ).SetValidator( new LdifCustomPropertyValidator() );

        RuleForEach( setting => setting.RegexReplaceActions ).SetValidator( new LdifRegexReplaceActionValidator() );
    }
}
