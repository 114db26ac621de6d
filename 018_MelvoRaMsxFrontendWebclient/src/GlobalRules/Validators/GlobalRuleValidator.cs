/*
 * Validates a TC.GlobalRule; GlobalRulesService runs it through ValidateAndThrow once referenced
 * objects are resolved on create and update, so a failed rule throws a ValidationException.
 */
using Microsoft.Extensions.Options;
using TC;
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator;
using MelvoRa.Msx.Frontend.Webclient.Configurations;

namespace MelvoRa.Msx.Frontend.Webclient.GlobalRules.Validators {
    public class GlobalRuleValidator : AbstractValidator<TC.GlobalRule> {
        public GlobalRuleValidator(IOptionsMonitor<JobsConfiguration> jobsConfiguration, IValidator<CndLogical> cndLogicalValidator) {
            RuleFor(x => x.DisplayName).NotEmpty();

            // The nesting limit is read from JobsConfiguration only once, when this validator is
            // built, and then passed to the depth check on the condition tree.
            RuleFor(x => x.Condition)
                .NotContainsCndGlobal()
                .NotExceedsMaxDepth(jobsConfiguration.CurrentValue.MaxConditionsNesting)
                .NotContainsConditionCycleValidator()!
                .SetValidator(cndLogicalValidator);
        }
    }
}
