/*
 * Checks a JobConnectWorkflow. The success and failure action sequences, EP, workflow name and
 * task name are always required. The attachment and body upload settings are checked only when
 * their upload flag is on.
 */
using FluentValidation;

using Microsoft.Extensions.Options;

using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;

using TC;
namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;


///<summary>
///TC.JobConnectWorkflow Validator class.
///</summary>
public class JobConnectWorkflowValidator : AbstractJobValidator<JobConnectWorkflow>
{
    // Construction

    ///<summary>
    /// Constructor.
    ///</summary>
    public JobConnectWorkflowValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;
        RuleFor(x => x.ASConWFSuccess).NotNull().SetValidator(new ActionSequenceValidator());
        RuleFor(x => x.ASConWFFailure).NotNull().SetValidator(new ActionSequenceValidator());
        RuleFor(x => x.EP).NotNull();
        // Because each rule stops at its first failure, a null name reports only the not-null
        // error. NotEmpty then catches a value that is present but empty.
        RuleFor(x => x.WorkflowName).NotNull().NotEmpty();
        RuleFor(x => x.TaskName).NotNull().NotEmpty();

        // When UploadAttachments is false, both rules in this block are skipped entirely, so the
        // attachment field and filter may be null or empty.
        When(x => x.UploadAttachments, () =>
        {
            RuleFor(x => x.AttachmentsWorkflowField).NotNull().NotEmpty();
            RuleFor(x => x.AttachmentFilter).NotNull().SetValidator(new FpSlamaAttaBaseValidator<FPSlamaAttaWF>());
        });

        When(x => x.UploadBody, () =>
        {
            RuleFor(x => x.BodyWorkflowField).NotNull().NotEmpty();
        });
    } // JobConnectWorkflowValidator

} // JobConnectWorkflowValidator
