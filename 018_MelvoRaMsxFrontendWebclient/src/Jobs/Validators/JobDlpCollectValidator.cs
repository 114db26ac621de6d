/*
 * Validates a TC.JobDLPCollect with FluentValidation rules added after the base job validator's
 * constructor runs. Both action sequences and the collect configuration must be set and must pass
 * their own validators. Failure messages start with the job ID in brackets.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Validator;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobDlpCollectValidator : AbstractJobValidator<TC.JobDLPCollect>
    {
        public JobDlpCollectValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration):base(webClientConfiguration)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            // Stop ends each rule chain at its first failure, so a null property gets only the
            // NotNull message.
            RuleLevelCascadeMode = CascadeMode.Stop;

            RuleFor(x => x.ASJobSuccessful).NotNull().WithMessage(x=>$"[{x.ID}] ASJobSuccessful must be set.")
                .SetValidator(new ActionSequenceValidator());

            RuleFor(x => x.ASJobError).NotNull().WithMessage(x => $"[{x.ID}] ASJobError must be set.")
                .SetValidator(new ActionSequenceValidator());

            // There is no NotNull here, so a null attachment condition passes, because the child
            // validator runs only on a set value.
            RuleFor(x => x.AttachmentCondition).SetValidator(new FpSlamaAttaBaseValidator<TC.FPSlamaAttaDLPCol>());


            RuleFor(x => x.CollectConfig).NotNull().WithMessage(x=>$"[{x.ID}] CollectConfig must be set.")
                .SetValidator(new DlpCollectConfigValidator());
        }
    }
}
