/*
 * Validates a JobDLPReview: the restricted action sequence and the attachment condition must both
 * be set, are then checked by their child validators, and failure messages carry the job ID
 * prefix.
 */
using TC;
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    internal class JobDlpReviewValidator : AbstractJobValidator<JobDLPReview>
    {
        public JobDlpReviewValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            // Continue lets both rules report in one pass, while Stop keeps a null value from
            // reaching its child validator.
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;


            RuleFor(x => x.ASJobRestricted).NotNull().WithMessage(x => $"[{x.ID}] ASJobRestricted must be set")
                .SetValidator(new ActionSequenceValidator());



            RuleFor(x => x.AttachmentCondition).NotNull().WithMessage(x => $"[{x.ID}] AttachmentCondition must be set")
                .SetValidator(new FpSlamaAttaBaseValidator< FPSlamaAttaDLPRev>());



        }


    }
}
