/*
 * Checks a JobCompression. Both action sequences and Options are required, the sequences go
 * through ActionSequenceValidator, and FileType is demanded only when UseFileType is set.
 */
using FluentValidation;

using Microsoft.Extensions.Options;

using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using MelvoRa.Msx.Frontend.Webclient.MailExport.Validators;

using TC;
namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;


///<summary>
///TC.JobCompression Validator class.
///</summary>
public class JobCompressionValidator : AbstractJobValidator<JobCompression> {
   // Construction

///<summary>
/// Constructor.
///</summary>
public JobCompressionValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
      ClassLevelCascadeMode = CascadeMode.Continue;
      RuleLevelCascadeMode = CascadeMode.Stop;
      // With ID 12, a null value reports "[12] ASConvertSuccess must be set." and the action
      // sequence validator is not run.
      RuleFor(x => x.ASConvertSuccess).NotNull().WithMessage(x => $"[{x.ID}] ASConvertSuccess must be set.").SetValidator(new ActionSequenceValidator());
      RuleFor(x => x.ASConvertError).NotNull().WithMessage(x => $"[{x.ID}] ASConvertError must be set.").SetValidator(new ActionSequenceValidator());
      // The When condition gates the NotNull check placed before it, so a null FileType passes
      // when UseFileType is false. A non-null FileType is validated by
      // FpSlamaBaseValidator<FPSlama>.
      RuleFor(x => x.FileType).NotNull().When(x => x.UseFileType).WithMessage(x => $"[{x.ID}] FileType must be set when UseFileType is true.").SetValidator(new FpSlamaBaseValidator<FPSlama>());
      RuleFor(x => x.Options).NotNull().WithMessage(x => $"[{x.ID}] Options must be set.");
   } // JobCompressionValidator

} // JobCompressionValidator
