/*
 * Declares the checks a JobBridgeGenericEP must pass on top of those the AbstractJobValidator base
 * adds. Each required reference must be non-null, and the nested action sequences, custom property
 * data and mail export data are handed to their own validators.
 */
using FluentValidation;

using Microsoft.Extensions.Options;

using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.MailExport.Validators;

using TC;
namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;


///<summary>
///TC.JobBridgeGenericEP Validator class.
///</summary>
public class JobBridgeGenericEpValidator : AbstractJobValidator<JobBridgeGenericEP> {
   // Construction

///<summary>
/// Constructor.
///</summary>
public JobBridgeGenericEpValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
      // All rules run, so every broken field is reported. Within one rule the first failure ends
      // it, so a null property yields only its not-null message and its child validator is
      // skipped.
      ClassLevelCascadeMode = CascadeMode.Continue;
      RuleLevelCascadeMode = CascadeMode.Stop;
      RuleFor(x => x.ASBridgeSuccess).NotNull().WithMessage(x => $"[{x.ID}] ASBridgeSuccess must be set to a valid value.").SetValidator(new ActionSequenceValidator());
      RuleFor(x => x.ASBridgeRestriction).NotNull().WithMessage(x => $"[{x.ID}] ASBridgeRestriction must be set to a valid value.").SetValidator(new ActionSequenceValidator());
      RuleFor(x => x.BridgeEngine).NotNull().WithMessage(x => $"[{x.ID}] BridgeEngine must be set to a valid value.");
      RuleFor(x => x.CustomPropertyData).SetValidator(new CustomPropertyValidator());
      RuleFor(x => x.MailExportData).NotNull().WithMessage(x => $"[{x.ID}] MailExportData must be set to a valid value.").SetValidator(new MailExportValidator());
      RuleFor(x => x.ReplaceURLText).NotNull().WithMessage(x => $"[{x.ID}] ReplaceURLText must be set to a valid value.");
      // WithMessage binds only to the Must check, so a null ReplaceAttachment gets
      // FluentValidation's default not-null text. A non-null value must also pass
      // TC.Root.ValidateBridgeReplaceAttaMethod.
      RuleFor(x => x.ReplaceAttachment).NotNull().Must(TC.Root.ValidateBridgeReplaceAttaMethod).WithMessage(x => $"[{x.ID}] ReplaceAttachment must be set to a valid value.");
      RuleFor(x => x.ReplaceAttachmentText).NotNull().WithMessage(x => $"[{x.ID}] ReplaceAttachmentText must be set to a valid value.");
   } // JobBridgeGenericEpValidator

}
