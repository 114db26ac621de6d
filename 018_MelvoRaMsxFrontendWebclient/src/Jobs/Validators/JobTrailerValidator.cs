/*
 * Checks a JobTrailer entry: success actions and footers are required, and TextPosition and
 * PlaceholderReplace must be accepted by the TC.Root checks. Variable positioning needs at least
 * one of FindPatterns or FindPlaceholder to be true. An alternative selector needs exactly one
 * selector.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class JobTrailerValidator : AbstractJobValidator<TC.JobTrailer>
{
    public JobTrailerValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(
        webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        RuleFor(x => x.ASTrailerSuccess).NotNull().SetValidator(new ActionSequenceValidator());

        RuleFor(x => x.Footers).NotNull().NotEmpty();

        RuleFor(x => x.TextPosition).Must(TC.Root.ValidateTrailerPosition).WithMessage(trailer =>
            $"Invalid value {trailer.TextPosition} for TextPosition.");

        // Both When conditions must hold. With Variable position and both flags false, this rule
        // and the next fail, so two messages appear.
        RuleFor(x => x.FindPatterns).Must(x => x)
            .When(x => !x.FindPlaceholder)
            .When(x => x.TextPosition == (long)TC.Root.TrailerPosition.Variable)
            .WithMessage(
                $"Must set FindPatterns when FindPlaceholder is unset and using TextPosition={(long)TC.Root.TrailerPosition.Variable} (Variable).");

        RuleFor(x => x.FindPlaceholder).Must(x => x)
            .When(x => !x.FindPatterns)
            .When(x => x.TextPosition == (long)TC.Root.TrailerPosition.Variable)
            .WithMessage(
                $"Must set FindPlaceholder when FindPatterns is unset when using TextPosition={(long)TC.Root.TrailerPosition.Variable} (Variable).");

        RuleFor(x => x.PlaceholderReplace).Must(TC.Root.ValidateTrailerPlaceholderRepl).WithMessage(trailer =>
            $"Invalid value {trailer.PlaceholderReplace} for PlaceholderReplace.");

        // An empty Selectors fails NotEmpty with the default message, while two selectors fail
        // Count == 1 with "Must set a selector."
        When(x => x.UseAlternativeSelector, () =>
            RuleFor(x => x.Selectors).NotEmpty().Must(x => x.Count == 1)
                .WithMessage("Must set a selector."));
    }
}
