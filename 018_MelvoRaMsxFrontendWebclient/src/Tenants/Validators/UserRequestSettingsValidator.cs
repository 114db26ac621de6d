/*
 * Requires a mailbox whenever request mail is turned on; otherwise the mailbox may stay empty.
 */
using FluentValidation;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;

public class UserRequestSettingsValidator: AbstractValidator<UserRequestSettings>
{
    public UserRequestSettingsValidator()
    {
        RuleFor( x => x.UAQMailbox ).NotEmpty().When( x => x.UAQRequestMail ).WithMessage( "Mailbox must set when RequestMail is enabled." );
    }
}
