/*
 * Validates the Sophos3 endpoint antivirus settings: besides the rules the base constructor
 * registers, an enabled entry with MasterID 0 gets its CloudCfg checked by the Sophos config
 * validator in Sophos3 mode.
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
    class EpAvSophos3Validator : EpAntivirusValidator<EPAVSophos3>
    {
        public EpAvSophos3Validator(IOptionsMonitor<WebClientConfiguration> wcCfg)
            : base(wcCfg)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.StopOnFirstFailure;

            // Entries that are disabled or have a nonzero MasterID skip the CloudCfg check.
            When(x => x.Enabled && x.MasterID == 0, () =>
            {
                RuleFor(x => x.CloudCfg).SetValidator(new EpAvSophosCfgValidator(SandboxCloudCfgValidator<EPAVSophosCfg>.SophosCfgType.Sophos3));
            });
        }
    }
}
