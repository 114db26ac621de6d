/*
 * Checks a JobSimpleAction entry on top of the inherited job rules: ASDone, AttaSelector and
 * Callback must all be set and each passes its own nested validator. Callback's validator gets the
 * same configuration monitor the job validator receives.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class JobSimpleActionValidator : AbstractJobValidator<TC.JobSimpleAction>
{
    public JobSimpleActionValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(
        webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        RuleFor(x => x.ASDone).NotNull().WithMessage(x => $"[{x.ID}] ASDone must be set.")
            .SetValidator(new ActionSequenceValidator());

        // No WithMessage here, so a null AttaSelector reports FluentValidation's default message
        // and not an ID-prefixed one.
        RuleFor(x => x.AttaSelector).NotNull().SetValidator(new FpSlamaBaseValidator<TC.FPSlama>());

        RuleFor(x => x.Callback).NotNull().WithMessage(x => $"[{x.ID}] Callback must be set.")
            .SetValidator(new ExternalProgramValidator<TC.EPMatchCallback>(webClientConfiguration));
    }
}
