/*
 * Defines the FluentValidation rules that every job validator inherits. A non-template job's
 * display name must be unique, ECSLAMASen must be non-null and ECSLAMARec non-empty. Password
 * management is checked unless the job decrypts, and the condition tree must respect the
 * configured nesting depth and contain no cycle. The configuration is read once through
 * CurrentValue, so the depth limit is the one in force when the validator is built. Subclass
 * constructors run afterwards and add their own rules.
 */
using MelvoRa.Msx.Frontend.Webclient.Conditions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator;
using MelvoRa.Msx.Frontend.Webclient.PasswordManagers.Validators;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using FluentValidation;
using global::TC;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public abstract class AbstractJobValidator<T> : AbstractValidator<T>, IGeminiValidator<T>
    where T : JobBase, new()
{
    protected WebClientConfiguration Configuration { get; }

    protected AbstractJobValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
    {
        // Class-level Continue runs every rule and reports all failures, while rule-level Stop
        // ends a single rule at its first failing check.
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        Configuration = webClientConfiguration.CurrentValue;

        // Shared by the Must lambda and the message lambda: HasUniqueName fills it through its out
        // parameter, and the message reads its ID only after Must has failed.
        T? other = null;

        RuleFor(x => x)
            .Must(x => x.HasUniqueName(JobBase.MemberSchema.DisplayName, out other)).When(x => !x.IsTemplate)
            .WithMessage(x => $"[{x.ID}] Display name '{x.DisplayName}' is used in {other!.ID} already");

        RuleFor(x => x.ECSLAMASen)
            .NotNull()
            .WithMessage(x => $"[{x.ID}] 'ECSLAMASen' must be set.");

        RuleFor(x => x.ECSLAMARec)
            .NotEmpty()
            .WithMessage(x => $"[{x.ID}] 'ECSLAMARec' must be set.");

        RuleFor(y => y.PasswordManagement)
            .SetValidator(new JobPasswordManagerValidator())
            .When(MustValidatePasswordManagment);

        // With rule-level Stop, a condition that fails the depth check is not checked for cycles;
        // SetInheritanceValidator applies CndLogicalValidator only to conditions of its matching
        // type.
        RuleFor(y => y.Condition)
            .NotExceedsMaxDepth(Configuration.JobsConfiguration.MaxConditionsNesting)
            .NotContainsConditionCycleValidator()
            .WithMessage(x => $"[{x.ID}] Condition exceeds maximum depth of {Configuration.JobsConfiguration.MaxConditionsNesting} levels or contains a cycle.")
            .SetInheritanceValidator(v =>
            {
                v.Add(new CndLogicalValidator());
            });
    }

    /// <summary>
    /// Only JobPdfCrypt2 and JobPdfCryptSigEnc supply a Mode; every other job gets null, which
    /// never equals 1 or 99, so its password management is validated whenever it is set. E.g. a
    /// JobPdfCrypt2 with Mode 1 skips the check.
    /// </summary>
    private static bool MustValidatePasswordManagment(T job)
    {
        long? mode = job switch
        {
            JobPdfCrypt2 j => j.Mode,
            JobPdfCryptSigEnc j => j.Mode,
            _ => null
        };

        bool modeDecrypt = mode == 99 || mode == 1;

        return job.PasswordManagement is not null && !modeDecrypt;
    }
}
