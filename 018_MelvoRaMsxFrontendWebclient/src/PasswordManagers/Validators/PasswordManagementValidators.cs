/*
 * FluentValidation rules for password settings. One validator checks that a job's password usage
 * is a defined value and that the field required by that usage is filled. The other checks that
 * the complexity settings give a positive length and at least one character class.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers.Validators
{
    public class JobPasswordManagerValidator : AbstractValidator<TC.PwdMgmtJob>

    {
        public JobPasswordManagerValidator()
        {
            // PasswordUsage

            RuleFor(x => x.PasswordUsage)
                .Must(l => TC.Root.ValidateCompressPwdUsage(l))
                .WithMessage(x => $"Value '{x.PasswordUsage}' is undefined in '{TC.Root.CompressPwdUsage.PasswordManager}'.");

            // The nested rules run only for usages other than None. Each When with
            // ApplyConditionTo.CurrentValidator applies only to the check just before it, so
            // GlobalConfig is required for PasswordManager or Generated, and Password is required
            // for Literal or Variable.
            When(x => x.PasswordUsage != (long)TC.Root.CompressPwdUsage.None, () =>
            {
                RuleFor(p => p.GlobalConfig)
                    .NotNull()
                    .When(p => p.PasswordUsage == (long)TC.Root.CompressPwdUsage.PasswordManager, ApplyConditionTo.CurrentValidator)
                    .WithMessage("Must set if 'PasswordUsage' is set to PasswordManager.")
                    .NotNull()
                    .When(p => p.PasswordUsage == (long)TC.Root.CompressPwdUsage.Generated, ApplyConditionTo.CurrentValidator)
                    .WithMessage("Must set if 'PasswordUsage' is set to Generated.");

                RuleFor(p => p.Password)
                    .NotEmpty()
                    .When(p => p.PasswordUsage == (long)TC.Root.CompressPwdUsage.Literal, ApplyConditionTo.CurrentValidator)
                    .WithMessage("Must set if 'PasswordUsage' is set to Literal.")
                    .NotEmpty()
                    .When(p => p.PasswordUsage == (long)TC.Root.CompressPwdUsage.Variable, ApplyConditionTo.CurrentValidator)
                    .WithMessage("Must set if 'PasswordUsage' is set to Variable.");
            });
        }
    }

    internal class PasswordManagementComplexityValidator : AbstractValidator<TC.PwdMgmtComplex>
    {
        public PasswordManagementComplexityValidator()
        {
            // All rules run and report together, while within a single rule validation stops at
            // its first failure. Example: a length of 0 with every character flag false yields two
            // errors.
            ClassLevelCascadeMode = CascadeMode.Continue;

            RuleLevelCascadeMode = CascadeMode.Stop;

            RuleFor(x => x.PasswordLength)
                .GreaterThan(0);

            RuleFor(x => x)
                .Must(x => x.UseLowerCase || x.UseNumbers || x.UseSpecialChars || x.UseUpperCase)
                .WithMessage(x => $"[{x.ID}] Must set at least one of lower/upper case, number and/or special characters");
        }
    }
}
