/*
 * Validates a PGP external-program entry, but only when it is enabled and its MasterID is 0; any
 * other entry passes without running a rule. Each failure message starts with the entry's ID in
 * brackets, e.g. "[7] 'HomeDir' cannot be empty".
 */
namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;

using Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;
using Ptos = TC;

/// <summary>
/// validates an external PGP entity class
/// </summary>
public class EpPgpValidator : ExternalProgramValidator<TC.EPPGP>
{
   /// <summary>
   /// Constructor
   /// </summary>
   /// <param name="wcCfg">Serving current webclient configuration data</param>
   public EpPgpValidator(IOptionsMonitor<WebClientConfiguration> wcCfg)
      : base(wcCfg)
   {
      // Class-level Stop ends validation at the first rule that fails, so one run reports at most
      // one property. Rule-level Continue still lets every check inside that rule run.
      ClassLevelCascadeMode = FluentValidation.CascadeMode.Stop;
      RuleLevelCascadeMode  = FluentValidation.CascadeMode.Continue;

      When
      (
         x => x.Enabled == true && x.MasterID == 0
       , () =>
         {
            // Because of Continue, the Must predicate runs even after NotNull fails. Each
            // WithMessage applies to the check just before it.
            RuleFor(x => x.Version).NotNull().WithMessage(x => string.Format("[{0}] '{1}' cannot be null", x.ID, nameof(Ptos.EPPGP.Version))).Must(Ptos.Root.ValidateGnuPGVersion).WithMessage(x => string.Format("[{0}] '{1}' has an invalid value", x.ID, nameof(Ptos.EPPGP.Version)));
            RuleFor(x => x.HomeDir).NotEmpty().WithMessage(x => string.Format("[{0}] '{1}' cannot be empty", x.ID, nameof(Ptos.EPPGP.HomeDir)));
            // Ring files are required only when Version is not 2. With Version 2 both ring checks
            // are skipped, while any other value, such as 1, makes an empty PubRing or SecRing
            // fail.
            RuleFor(x => x.PubRing).NotEmpty().When(x => x.Version != 2).WithMessage(x => string.Format("[{0}] '{1}' cannot be empty for GnuPG versions below 2.2", x.ID, nameof(Ptos.EPPGP.PubRing)));
            RuleFor(x => x.SecRing).NotEmpty().When(x => x.Version != 2).WithMessage(x => string.Format("[{0}] '{1}' cannot be empty for GnuPG versions below 2.2", x.ID, nameof(Ptos.EPPGP.SecRing)));
            RuleFor(x => x.SignatureKeyID).NotEmpty().WithMessage(x => string.Format("[{0}] '{1}' cannot be empty", x.ID, nameof(Ptos.EPPGP.SignatureKeyID)));
            RuleFor(x => x.Parameters).NotEmpty().WithMessage(x => string.Format("[{0}] '{1}' cannot be empty", x.ID, nameof(Ptos.EPPGP.Parameters)));
         }
      );
   }
}
