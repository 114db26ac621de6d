/*
 * Validates a fingerprint job, with error messages prefixed by the job ID. The restriction action
 * sequence and the fingerprint must always be set. The archive fingerprint is required and checked
 * only when archive searching is on.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using Microsoft.Extensions.Options;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobWdFpValidator : AbstractJobValidator<JobWDFP> {
        public JobWdFpValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
            ClassLevelCascadeMode = CascadeMode.Stop;
            RuleLevelCascadeMode = CascadeMode.Continue;

            // The message lambda reads x.ID at validation time, so a job with ID 7 reports "[7]
            // ASFPRestriction must be set."
            RuleFor(x =>
                        x.ASFPRestriction).NotNull().WithMessage(
                                                             x =>
                                                                 $"[{x.ID}] ASFPRestriction must be set.").SetValidator(
                                                                                                                    new
                                                                                                                        ActionSequenceValidator());
            RuleFor(x =>
                        x.FPSlama).NotNull().WithMessage(
                                                     x =>
                                                         $"[{x.ID}] FPSlama must be set.").SetValidator(
                                                                                                        new
                                                                                                            FpSlamaBaseValidator
                                                                                                            <FPSlama>());
            // AllValidators makes the SearchInArchives condition cover both NotNull and the nested
            // validator. With SearchInArchives false, a null or invalid ArchiveSlama therefore
            // produces no error. This message shows the ID inside quotes, as '[7]'.
            RuleFor(x => x.ArchiveSlama).NotNull().WithMessage(
                                                                                 x =>
                                                                                     $"'[{x.ID}]' ArchiveSlama must be set when SearchInArchives is true.").
                                                         SetValidator(new FpSlamaBaseValidator<FPSlama>()).When(x => x.SearchInArchives,ApplyConditionTo.AllValidators);
        }
    }
}
