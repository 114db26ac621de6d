/*
 * Validates SAVAPI2 antivirus entities, adding cloud-related checks on top of the rules inherited
 * from the external-program base validators. The cloud rules apply only to entities that are
 * enabled, have a MasterID of 0 and have UseCloud set. Any other entity is checked only by the
 * inherited rules.
 */
namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{ // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
    using MelvoRa.Msx.Frontend.Webclient.Configurations;
    using FluentValidation;
    using Microsoft.Extensions.Options;
    using TC;
    using static TC.Root;

    internal class EpAvSavapi2Validator : EpAntivirusValidator<EPAVSavapi2>
    {
        public EpAvSavapi2Validator(IOptionsMonitor<WebClientConfiguration> wcCfg) : base(wcCfg)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            // The nested When conditions combine, so an entity with Enabled true, MasterID 5 and
            // UseCloud true skips every rule in CloudRules.
            When(x => x.Enabled && x.MasterID == 0, () =>
            {
                When(x => x.UseCloud, CloudRules);
            });
        }

        private void CloudRules()
        {

            // BlackoutRetries accepts 0 through 100 inclusive, while BlackoutTimeout below starts
            // at 1, so a timeout of 0 is rejected.
            RuleFor(x => x.BlackoutRetries)
                .GreaterThanOrEqualTo(0L)
                .LessThanOrEqualTo(100L)
                .WithMessage(x => $"[{x.ID}] '{nameof(EPAVSavapi2.BlackoutRetries)}' must be between 0 and 100");

            RuleFor(x => x.BlackoutTimeout)
                .GreaterThanOrEqualTo(1L)
                .LessThanOrEqualTo(1440L)
                .WithMessage(x => $"[{x.ID}] '{nameof(EPAVSavapi2.BlackoutTimeout)}' must be between 1 and 1440");

            // CacheSize is a long but is capped at int.MaxValue, so any accepted value fits in an
            // int.
            RuleFor(x => x.CacheSize)
                .GreaterThanOrEqualTo(0L)
                .LessThanOrEqualTo(int.MaxValue)
                .WithMessage(x => $"[{x.ID}] '{nameof(EPAVSavapi2.CacheSize)}' must be between 0 and {int.MaxValue}");


            RuleFor(x => x.ApcMode)
                .Must(ValidateSavapi2ApcMode)
                .When(x => x.UseCloud)
                .WithMessage(x => $"[{x.ID}] '{nameof(EPAVSavapi2.ApcMode)}' has invalid value when '{nameof(EPAVSavapi2.UseCloud)}' is set");

            RuleFor(x => x.CloudProxySetting)
                .Must(ValidateProxySettings)
                .WithMessage(x => $"[{x.ID}] '{nameof(EPAVSavapi2.CloudProxySetting)}' has invalid value when '{nameof(EPAVSavapi2.UseCloud)}' is set");

            // CloudProxy is required only when CloudProxySetting is 3, which the message calls
            // Custom; with any other setting it may be null.
            RuleFor(x => x.CloudProxy)
                .NotNull()
                .When(x => x.CloudProxySetting == 3)
                .WithMessage(x => $"[{x.ID}] '{nameof(EPAVSavapi2.CloudProxy)}' cannot be null when '{nameof(EPAVSavapi2.UseCloud)}' is set and '{nameof(EPAVSavapi2.CloudProxySetting)}' is set to Custom");
        }
    }
} // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
