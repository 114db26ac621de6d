/*
 * Validates a TC.PwdMgmt with FluentValidation: a unique display name, non-null complexity
 * settings checked by their own validator, a notification template, and fields required only when
 * their feature flag is on.
 */
using System;

using FluentValidation;
using FluentValidation.Validators;

using MelvoRa.Msx.Frontend.Serializing;

using MelvoRa.Msx.Frontend.Webclient.Validation;
using MelvoRa.Msx.Frontend.Webclient.PasswordManagers.Validators;

namespace MelvoRa.Quamevik.Frontend.Webclient.PasswordManagers.Validators
{
    public class PasswordManagerValidator : AbstractValidator<TC.PwdMgmt>
    {
        public PasswordManagerValidator()
        {
            // Every rule runs and errors accumulate, but within one chain the first failure stops
            // it, so a null Complexity skips the nested validator.
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            // Filled by the Must predicate's out parameter and read by the message, which runs
            // only after that predicate fails.
            TC.PwdMgmt usedIn = null;
            RuleFor(x => x).Must(x => x.HasUniqueName(TC.PwdMgmt.MemberSchema.DisplayName, out usedIn, false)).WithMessage(td => $"[{td.ID}] Display name '{td.DisplayName}' is used in {usedIn.ID} already");
            RuleFor(x => x.Complexity).NotNull().SetValidator(new PasswordManagementComplexityValidator());
            RuleFor(x => x.PasswordNotificationTpl).NotNull();

            When(x => x.UseAltSenderAddress, () =>
            {
                RuleFor(x => x.AltSenderAddress).NotNull().NotEmpty();
            });

            When(x => x.RegeneratePasswords, () =>
            {
                RuleFor(x => x.RegenerateDays).GreaterThan(0);
            });

            // Path is checked only when the "Single" rule set is requested by name.
            RuleSet("Single", SingleTenantConfigAction);
        }

        void SingleTenantConfigAction()
        {
            RuleFor(x => x.Path).NotNull().NotEmpty();
        }
    }
}
