/*
 * Validates sandbox cloud settings, with the rules chosen once by the constructor argument.
 * Sophos4 checks the proxy setting and, for a custom proxy, the proxy value, both only while the
 * sandbox is in use. Sophos3 adds no rules, so every object passes.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{
    internal class SandboxCloudCfgValidator<T>: AbstractValidator<T> where T : TC.SandboxCloudCfg, new ()
    {
        public enum SophosCfgType
        {
            Sophos3,
            Sophos4
        }

        public SandboxCloudCfgValidator(SophosCfgType sophosCfgType)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            if (sophosCfgType == SophosCfgType.Sophos4)
            {
                // When is used here without ApplyConditionTo, so it covers the whole chain, and
                // the Must predicate is skipped entirely while UseSandbox is false.
                RuleFor(x => x.CloudProxySetting).Must(TC.Root.ValidateProxySettings).When(x => x.UseSandbox).WithMessage(x =>
                    $"[{x.ID}] '{nameof(TC.SandboxCloudCfg.CloudProxySetting)}' has invalid value when '{nameof(TC.SandboxCloudCfg.UseSandbox)}' is set");

                RuleFor(x => x.CloudProxy).NotNull().When(x => x.UseSandbox && x.CloudProxySetting == (long)TC.Root.ProxySettings.Custom,
                        ApplyConditionTo.CurrentValidator)
                    .WithMessage(x =>
                        $"[{x.ID}] '{nameof(TC.SandboxCloudCfg.CloudProxy)}' cannot be null when '{nameof(TC.SandboxCloudCfg.UseSandbox)}' is set and '{nameof(TC.SandboxCloudCfg.CloudProxySetting)}' is set to Custom");
            }
        }
    }
}
