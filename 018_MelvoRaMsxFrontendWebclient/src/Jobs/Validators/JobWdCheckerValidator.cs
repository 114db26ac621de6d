/*
 * Checks a JobWDChecker entry. On top of the inherited job rules, it requires a set
 * ASCheckRestricted that passes ActionSequenceValidator.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class JobWdCheckerValidator : AbstractJobValidator<TC.JobWDChecker>
{
    public JobWdCheckerValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(
        webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        RuleFor(x => x.ASCheckRestricted).NotNull().SetValidator(new ActionSequenceValidator());
    }
}
