/*
 * Validates a PDF protection job. Three action sequences and the attachment filter must be set and
 * must pass their nested validators. The archive fingerprint is required only when archive
 * searching is enabled.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using Microsoft.Extensions.Options;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators {
    public class JobWdPdfProtectValidator : AbstractJobValidator<JobWDPdfProtect> {
        public JobWdPdfProtectValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
   
            // Because class-level cascading stops at the first failed rule, rule order decides
            // which error appears: a null ASJobRestricted, for example, hides problems in later
            // properties.
            ClassLevelCascadeMode = CascadeMode.Stop;
            RuleLevelCascadeMode = CascadeMode.Continue;

            RuleFor(x => x.ASJobRestricted).NotNull().SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.ASJobError).NotNull().SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.ASPDFLoadError).NotNull().SetValidator(new ActionSequenceValidator());
            RuleFor(x => x.AttachmentFilter).NotNull().SetValidator(new FpSlamaAttaBaseValidator<FPSlamaAttaWDPDFP>());
            // The condition applies to NotNull and to the nested validator alike, so ArchiveSlama
            // is not checked at all when SearchInArchives is false.
            RuleFor(x => x.ArchiveSlama).NotNull().WithMessage(
                                                                                 x =>
                                                                                     $"[{x.ID}] ArchiveSlama must be set when SearchInArchives is true.").
                                                         SetValidator(new FpSlamaBaseValidator<FPSlamaWDPDFPArch>()).
                                                         When(x => x.SearchInArchives,ApplyConditionTo.AllValidators);
        }
    }
}
