/*
 * Holds the rules shared by crypt job validators: both action sequences must be set and valid, and
 * Program must be set, fit Method in type and pass the validator for its type.
 */
using Microsoft.Extensions.Options;
using FluentValidation;
using FluentValidation.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobCryptValidator<T> : AbstractJobValidator<T> where T : TC.JobCrypt, new()
    {
        public JobCryptValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            this.ClassLevelCascadeMode = CascadeMode.Stop;
            this.RuleLevelCascadeMode = CascadeMode.Continue;
            this.RuleFor(x => x.ASCryptSuccess).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
            this.RuleFor(x => x.ASError).NotNull().SetValidator(new Actions.Validators.ActionSequenceValidator());
            // Method 2 requires EPSMIME and any other Method requires EPPGP2 or EPPGP; a null
            // Program fails both NotNull and the active type check, since Continue runs them all.
            this.RuleFor(x => x.Program).NotNull().WithMessage(x => $"[{x.ID}] Program must be set.")
                .Must(p => p is TC.EPSMIME).When(x => x.Method == 2, ApplyConditionTo.CurrentValidator).WithMessage(x => $"[{x.ID}] Program must be of type 'S/MIME' when method is 'S/MIME'.")
                .Must(p => p is TC.EPPGP2 || p is TC.EPPGP).Unless(x => x.Method == 2, ApplyConditionTo.CurrentValidator).WithMessage(x => $"[{x.ID}] Program must be of type 'PGP' when method is not 'S/MIME'.")
                .SetInheritanceValidator(v =>
            {
                // A Program whose runtime type matches neither added validator gets no nested
                // check.
                v.Add(new EpSmimeValidator(webClientConfiguration)).Add(new EpPgp2Validator(webClientConfiguration));
            });
        }
    }
}
