/*
 * Adds virus-scan job rules after the base job rules. ASClean, ASVirus, ASDenied and ASCustom must
 * each be present and are then checked by ActionSequenceValidator. At least one scanner must be
 * selected, and ScanMode must pass Root.ValidateScanCollectionMode.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using global::TC;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public abstract class AbstractJobWdVirusValidator<T> : AbstractJobValidator<T>
    where T : JobWDVirus, new()
{
    protected AbstractJobWdVirusValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        // Because of rule-level Stop, a null action sequence fails NotNull and ends its rule
        // before the nested ActionSequenceValidator is reached.
        RuleLevelCascadeMode = CascadeMode.Stop;
        RuleFor(x => x.ASClean)
            .NotNull()
            .WithMessage(x => $"[{x.ID}] ASClean action sequence must be set.")
            .SetValidator(new ActionSequenceValidator());

        RuleFor(x => x.ASVirus)
            .NotNull()
            .WithMessage(x => $"[{x.ID}] ASVirus action sequence must be set.")
            .SetValidator(new ActionSequenceValidator());

        RuleFor(x => x.ASDenied)
            .NotNull()
            .WithMessage(x => $"[{x.ID}] ASDenied action sequence must be set.")
            .SetValidator(new ActionSequenceValidator());

        RuleFor(x => x.ASCustom)
            .NotNull()
            .WithMessage(x => $"[{x.ID}] ASCustome action sequence must be set.")
            .SetValidator(new ActionSequenceValidator());

        // A null list fails NotNull and stops there, keeping FluentValidation's default message,
        // since WithMessage attaches only to NotEmpty; an empty list gets the custom message.
        RuleFor(x => x.UsedScanners)
            .NotNull()
            .NotEmpty()
            .WithMessage(x => $"[{x.ID}] At least one virus scanner must be selected.");

        // Root.ValidateScanCollectionMode runs only after ScanMode has passed NotNull.
        RuleFor(x => x.ScanMode)
            .NotNull()
            .Must(Root.ValidateScanCollectionMode)
            .WithMessage(x => $"[{x.ID}] ScanMode must be set to a valid value.");
    }
}
