/*
 * Validates an S/MIME external-program entry that is enabled and has MasterID 0. An engine object
 * is required only when its matching flag is set. Each algorithm and padding value is passed to a
 * static predicate on TC.Root. Every message names the entry's ID and the failing property.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;

using Ptos = TC;

/// <summary>
/// validates external S/MIME entity class
/// </summary>
public class EpSmimeValidator : ExternalProgramValidator<TC.EPSMIME>
{
   /// <summary>
   /// constructor
   /// </summary>
   /// <param name="wcCfg">Serving current webclient configuration data</param>
   public EpSmimeValidator(IOptionsMonitor<WebClientConfiguration> wcCfg)
      : base(wcCfg)
   {
      // Stop halts at the first failing rule in declaration order, so later algorithm or padding
      // errors stay unreported until the earlier ones are corrected.
      ClassLevelCascadeMode = FluentValidation.CascadeMode.Stop;
      RuleLevelCascadeMode  = FluentValidation.CascadeMode.Continue;

      When
      (
         x => x.Enabled == true && x.MasterID == 0
       , () =>
         {
            // With UseKMS false, a null KMSEngine passes. With UseKMS true, it fails with a
            // message naming both properties.
            RuleFor(x => x.KMSEngine).NotNull().When(x => x.UseKMS).WithMessage(x => string.Format("[{0}] '{1}' cannot be null when '{2}' is set", x.ID, nameof(Ptos.EPSMIME.KMSEngine), nameof(Ptos.EPSMIME.UseKMS)));
            RuleFor(x => x.WinCertEngine).NotNull().When(x => x.UseWinCert).WithMessage(x => string.Format("[{0}] '{1}' cannot be null when '{2}' is set", x.ID, nameof(Ptos.EPSMIME.WinCertEngine), nameof(Ptos.EPSMIME.UseWinCert)));
            RuleFor(x => x.EncryptionAlgorithm).Must(Ptos.Root.ValidateCryptEncAlg).WithMessage(x => string.Format("[{0}] '{1}' has invalid value", x.ID, nameof(Ptos.EPSMIME.EncryptionAlgorithm)));
            RuleFor(x => x.EncryptionPadding).Must(Ptos.Root.ValidateSmimeEncPadding).WithMessage(x => string.Format("[{0}] '{1}' has invalid value", x.ID, nameof(Ptos.EPSMIME.EncryptionPadding)));
            RuleFor(x => x.SignatureAlgorithm).Must(Ptos.Root.ValidateCryptSigAlg).WithMessage(x => string.Format("[{0}] '{1}' has invalid value", x.ID, nameof(Ptos.EPSMIME.SignatureAlgorithm)));
            RuleFor(x => x.SignaturePadding).Must(Ptos.Root.ValidateSmimeSigPadding).WithMessage(x => string.Format("[{0}] '{1}' has invalid value", x.ID, nameof(Ptos.EPSMIME.SignaturePadding)));
         }
      );
   }
}
