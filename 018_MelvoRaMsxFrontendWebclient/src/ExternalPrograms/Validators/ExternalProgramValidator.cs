/*
 * Checks external-program settings with FluentValidation: a timeout rule that runs by default, and
 * Updater rules that run only when the "Single" or "Server" rule set is requested, including
 * nested UpdateInfo checks. Every rule is evaluated and all failures are reported, but within one
 * rule chain the first failing check stops that chain. A second validator checks the Version of
 * PGP executable options through a shared predicate.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using FluentValidation;
using Microsoft.Extensions.Options;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{
    public class ExternalProgramValidator<T>: AbstractValidator<T>, IGeminiValidator<T> where T : TC.ExternalProgram, new()
    {
        /// <summary>
        /// Read once in the constructor from CurrentValue, so option reloads after construction do
        /// not reach this instance.
        /// </summary>
        protected WebClientConfiguration  Configuration { get; }

        public ExternalProgramValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            Configuration = webClientConfiguration.CurrentValue;

            // Example: a TimeOut of 0 fails GreaterThan and the chain stops there, 900 passes, and
            // 901 fails the upper bound with this message.
            RuleFor(x => x.TimeOut).GreaterThan(0).LessThanOrEqualTo(900).WithMessage(x =>$"[{x.ID}] '{nameof(TC.ExternalProgram.TimeOut)}' must be between 1 and 900 seconds");

            // Both rule sets register the same Updater rules, so requesting either one runs them.
            RuleSet("Single", RulesForSingleAndServerOnly);
            RuleSet("Server", RulesForSingleAndServerOnly);
        }

        private void RulesForSingleAndServerOnly()
        {
            // With a negative ID, the Updater must be present and must pass UpdateInfoValidator; a
            // non-negative ID falls to the next block, which requires the Updater to be null.
            // Sophos SXL is exempt only from this first rule.
            When(x => x is TC.EPAntivirus && !(x is TC.EPAVSophosSXL) && x.ID < 0 , () => {
                RuleFor(x => x.Updater).NotNull().WithMessage(x =>$"[{x.ID}] '{nameof(TC.ExternalProgram.Updater)}' cannot be null for existing Antivirus External Programs except Sophos SXL").
                    SetValidator(new UpdateInfoValidator());
            });

            When(x => x is TC.EPAntivirus && !(x.ID < 0), () => {
                RuleFor(x => x.Updater).Null().WithMessage(x =>$"[{x.ID}] '{nameof(TC.ExternalProgram.Updater)}' must be null for duplicated Antivirus External Programs");
            });

            When(x => x is TC.EPKMS, () => {
                RuleFor(x => x.Updater).NotNull().WithMessage(x => $"[{x.ID}] '{nameof(TC.ExternalProgram.Updater)}' cannot be null for KMS External Programs");
            });
        }
    }

    public class PgpExeOptionsValidator: AbstractValidator<TC.PGPExeOptions>
    {
        public PgpExeOptionsValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;
                
            // Version:
            RuleFor(x => x.Version).Must(TC.Root.ValidateGnuPGVersion).WithMessage(x =>$"[{x.ID}] '{nameof(TC.PGPExeOptions.Version)}' has invalid value");
        }
    }
}
