/*
 * Shared validator for the test job types. It adds a required, valid ASTest action sequence to the
 * inherited job rules.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

/// <summary>
/// The new() constraint lets each test job type reuse this base through its own subclass.
/// </summary>
public class JobTestBaseValidator<T> : AbstractJobValidator<T> where T : TC.JobTestBase, new()
{
    public JobTestBaseValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(
        webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        RuleFor(x => x.ASTest).NotNull().SetValidator(new ActionSequenceValidator());
    }
}
