/*
 * Checks a Sophos cloud configuration and picks its rule set once, at construction, from the type
 * it is given. Sophos3 requires DNS servers only when sandboxing is on, while Sophos4 always
 * requires them and also checks the sandbox target. The same type is passed on to the base
 * constructor.
 */
#region using Directives

using System;
using FluentValidation;

#region LorvaNo Namespaces

using TC;

#endregion
#endregion

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{
    class EpAvSophosCfgValidator : SandboxCloudCfgValidator<EPAVSophosCfg>
    {
        #region Constructors

        public EpAvSophosCfgValidator(SandboxCloudCfgValidator<EPAVSophosCfg>.SophosCfgType sophosCfgType = SandboxCloudCfgValidator<EPAVSophosCfg>.SophosCfgType.Sophos3) : base(sophosCfgType)
        {
            // Every rule runs and reports its own failure, but inside one rule the chain stops at
            // its first failing check.
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.StopOnFirstFailure;

            switch (sophosCfgType)
            {
                case SandboxCloudCfgValidator<EPAVSophosCfg>.SophosCfgType.Sophos3:
                    ConfigForSophos3();
                    break;

                case SandboxCloudCfgValidator<EPAVSophosCfg>.SophosCfgType.Sophos4:
                    ConfigForSophos4();
                    break;

                default:
                    // Any value other than the two handled types, such as an integer cast to the
                    // enum, makes construction fail here.
                    throw new ArgumentOutOfRangeException("sophosCfgType", sophosCfgType, null);
            }
        }

        #endregion

        #region Public Methods

        public void ConfigForSophos3()
        {
            RuleFor(x => x.OptionalDNSServers).NotEmpty().When(x => x.UseSandbox).WithMessage(x => $"[{ x.ID }] '{ nameof(EPAVSophosCfg.OptionalDNSServers) }' cannot be empty when '{ nameof(EPAVSophosCfg.UseSandbox) }' is set");
        }

        public void ConfigForSophos4()
        {
            RuleFor(x => x.OptionalDNSServers).NotEmpty().WithMessage(x => $"[{ x.ID }] '{ nameof(EPAVSophosCfg.OptionalDNSServers) }' cannot be empty");
            // Must passes the SandboxTarget value to TC.Root.ValidateSandboxTargetURL and reports
            // the message when that call returns false.
            RuleFor(x => x.SandboxTarget).Must(x => TC.Root.ValidateSandboxTargetURL(x)).WithMessage(x => $"[{ x.ID }] '{ nameof(EPAVSophosCfg.SandboxTarget) }' has invalid value");
        }

        #endregion
    }
}
