/*
 * Validates a TC.JobPdfCrypt2, the most complete of these job validators. Both action sequences,
 * the engine, the result mail body, the attachment condition, the header and the output attachment
 * name must be set. The structured values are then passed to their own validators. Every rule
 * runs, and each rule chain stops at its first failure.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using FluentValidation;
using Microsoft.Extensions.Options;
using System;


namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobPdfCrypt2Validator : AbstractJobValidator<TC.JobPdfCrypt2>
    {
        public JobPdfCrypt2Validator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            RuleFor(x => x.ASJobSuccessful).NotNull().WithMessage(x => $"[{x.ID}] Action sequence for job successful must be set")
                .SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.ASJobError).NotNull().WithMessage(x => $"[{x.ID}] Action sequence for job error must be set")
                .SetValidator(new ActionSequenceValidator());


            // The engine validator is built with the same configuration monitor that this
            // constructor received.
            RuleFor(x => x.Engine).NotNull().WithMessage(x => $"[{x.ID}] Engine must be set")
                .SetValidator(new EpPdfCrypt2Validator(webClientConfiguration));




            RuleFor(x => x.ResultMailBody).NotNull().WithMessage(x => $"[{x.ID}] Result mail body must be set");

            RuleFor(x => x.AttachmentCondition).NotNull().WithMessage(x => $"[{x.ID}] Attachment condition must be set")
                .SetValidator(new FpSlamaAttaBaseValidator<TC.FPSlamaAttaPdfC2>());



            RuleFor(x => x.Header).NotNull().WithMessage(x => $"[{x.ID}] Header must be set");


            // WithMessage applies only to NotEmpty: a null name stops at NotNull with the default
            // message, while an empty string gets this custom one.
            RuleFor(x => x.OutputAttachmentName).NotNull().NotEmpty().WithMessage(x => $"[{x.ID}] Output attachment name must be set");
        }
    }
}
