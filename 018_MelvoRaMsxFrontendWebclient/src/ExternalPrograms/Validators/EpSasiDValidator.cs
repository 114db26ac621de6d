/*
 * Validates an enabled SASID external-program entry whose MasterID is 0. DaemonUrl must be
 * non-empty, and both ports must lie between 0 and 65535.
 */
namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;

using Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;
using Ptos = TC;

internal class EpSasiDValidator : ExternalProgramValidator<TC.EPSASID>
{
   public EpSasiDValidator(IOptionsMonitor<WebClientConfiguration> wcCfg)
      : base(wcCfg)
   {
      // Validation stops at the first failing rule, so an empty DaemonUrl hides any port errors
      // until it is set.
      ClassLevelCascadeMode = FluentValidation.CascadeMode.Stop;
      RuleLevelCascadeMode  = FluentValidation.CascadeMode.Continue;

      When
      (
         x => x.Enabled == true && x.MasterID == 0
       , () =>
         {
            RuleFor(x => x.DaemonUrl).NotEmpty().WithMessage(x => string.Format("[{0}] '{1}' cannot be empty", x.ID, nameof(Ptos.EPSASID.DaemonUrl)));
            // WithMessage attaches only to the upper-bound check. A port of 70000 gets this text,
            // while -1 fails GreaterThanOrEqualTo and gets that check's default message.
            RuleFor(x => x.DaemonPort).GreaterThanOrEqualTo(0).LessThanOrEqualTo(ushort.MaxValue).WithMessage(x => string.Format("[{0}] '{1}' must be between 0 and {2}", x.ID, nameof(Ptos.EPSASID.DaemonPort), ushort.MaxValue));
            RuleFor(x => x.StarterPort).GreaterThanOrEqualTo(0).LessThanOrEqualTo(ushort.MaxValue).WithMessage(x => string.Format("[{0}] '{1}' must be between 0 and {2}", x.ID, nameof(Ptos.EPSASID.StarterPort), ushort.MaxValue));
         }
      );
   }
}
