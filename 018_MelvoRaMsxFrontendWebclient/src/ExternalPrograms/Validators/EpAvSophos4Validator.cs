/*
 * Validates the Sophos4 endpoint antivirus settings the same way as the Sophos3 validator, but the
 * CloudCfg of an enabled entry with MasterID 0 is checked in Sophos4 mode.
 */
#region using Directives

#region System Namespaces

using FluentValidation;
using Microsoft.Extensions.Options;

#endregion

#region LorvaNo Namespaces

using MelvoRa.Msx.Frontend.Webclient.Configurations;
using TC;

#endregion
#endregion

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{
    class EpAvSophos4Validator : EpAntivirusValidator<EPAVSophos4>
    {
        public EpAvSophos4Validator(IOptionsMonitor<WebClientConfiguration> wcCfg)
            : base(wcCfg)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.StopOnFirstFailure;

            When(x => x.Enabled && x.MasterID == 0, () =>
            {
                // Sophos4 mode always requires OptionalDNSServers, whatever UseSandbox holds, and
                // also checks the SandboxTarget URL.
                RuleFor(x => x.CloudCfg).SetValidator(new EpAvSophosCfgValidator(SandboxCloudCfgValidator<EPAVSophosCfg>.SophosCfgType.Sophos4));
            });
        }
    }
}
