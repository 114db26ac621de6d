/*
 * Validates JobTestIniString with the inherited ASTest rule plus a required IniString. Both apply
 * because the base constructor runs first.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class JobTestIniStringValidator : JobTestBaseValidator<TC.JobTestIniString>
{
    public JobTestIniStringValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(
        webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        // NotEmpty rejects an empty string as well as null.
        RuleFor(x => x.IniString).NotNull().NotEmpty();
    }
}
