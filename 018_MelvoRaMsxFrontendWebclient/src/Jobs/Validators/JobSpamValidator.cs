/*
 * Checks a JobSpam entry: the three action sequences and both criteria collections must be set and
 * non-empty where required. The three thresholds must not decrease from LOW to MEDIUM to HIGH.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class JobSpamValidator : AbstractJobValidator<TC.JobSpam>
{
    public JobSpamValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(
        webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        RuleFor(x => x.ASSpamHigh).NotNull().SetValidator(new ActionSequenceValidator());
        RuleFor(x => x.ASSpamMedium).NotNull().SetValidator(new ActionSequenceValidator());
        RuleFor(x => x.ASSpamLow).NotNull().SetValidator(new ActionSequenceValidator());

        // NotEmpty also rejects null; NotNull runs first and, under Stop, is the only message
        // shown for a null value.
        RuleFor(x => x.CombinedCriteria).NotNull().NotEmpty();
        RuleFor(x => x.DefinitiveCriteria).NotNull().NotEmpty();

        // Both threshold rules target the whole object and both run. With LOW=9, MEDIUM=5 and
        // HIGH=3, each rule fails and reports its own message.
        RuleFor(x => x).Must(x => x.ThresholdAction3 >= x.ThresholdAction2)
            .WithMessage(x =>
                $"Threshold for HIGH ({x.ThresholdAction3}) must be higher than or equal to for MEDIUM ({x.ThresholdAction2})");

        RuleFor(x => x).Must(x => x.ThresholdAction2 >= x.ThresholdAction1)
            .WithMessage(x =>
                $"Threshold for MEDIUM ({x.ThresholdAction2}) must be higher than or equal to for LOW ({x.ThresholdAction1})");
    }
}
