/*
 * Checks a JobSafe entry: ASJobSuccessful and ASJobError must be set and valid action sequences,
 * and SafeDatabase must be set and checked by its concrete location type. All rules run, so every
 * failure is reported together.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators;
using FluentValidation;
using FluentValidation.Validators;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class JobSafeValidator : AbstractJobValidator<TC.JobSafe>
{
    public JobSafeValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        // With Stop, a null property reports only its NotNull message and its nested validator is
        // never run.
        RuleLevelCascadeMode = CascadeMode.Stop;

        RuleFor(x => x.ASJobSuccessful).NotNull().WithMessage(x => $"[{x.ID}] ASJobSuccessful must be set.")
            .SetValidator(new ActionSequenceValidator());

        RuleFor(x => x.ASJobError).NotNull().WithMessage(x => $"[{x.ID}] ASJobError must be set.")
            .SetValidator(new ActionSequenceValidator());

        RuleFor(x => x.SafeDatabase).NotNull().WithMessage(x => $"[{x.ID}] SafeDatabase must be set.")
            .SetInheritanceValidator(LocationValidatorConfiguration);
    }

    /// <summary>
    /// Only a FileSystemLocation gets nested checks, run with the "ConfigValidation" rule set; this
    /// adds none for other LocationBase subtypes.
    /// </summary>
    private static void LocationValidatorConfiguration(
        PolymorphicValidator<TC.JobSafe, TC.LocationBase> v)
    {
        v.Add(new FileSystemLocationValidator(), "ConfigValidation");
    }
}
