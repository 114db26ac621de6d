/*
 * Validates PGP2 program settings: an enabled entry with MasterID 0 must name a KMS engine and a
 * signature key ID, and other entries skip these checks.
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
    public class EpPgp2Validator : ExternalProgramValidator<EPPGP2>
    {
        public EpPgp2Validator(IOptionsMonitor<WebClientConfiguration> wcCfg) : base(wcCfg)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.StopOnFirstFailure;

            When(x => x.Enabled && x.MasterID == 0, () =>
            {
                RuleFor(x => x.KMSEngine).NotNull().WithMessage(x => $"[{ x.ID }] '{ nameof(EPPGP2.KMSEngine) }' cannot be null");
                // NotEmpty also fails on the type's default or blank value, so an empty ID is
                // rejected just like a missing one.
                RuleFor(x => x.SignatureKeyID).NotEmpty().WithMessage(x => $"[{ x.ID }] '{ nameof(EPPGP2.SignatureKeyID) }' cannot be empty");
            });
        }
    }
}
