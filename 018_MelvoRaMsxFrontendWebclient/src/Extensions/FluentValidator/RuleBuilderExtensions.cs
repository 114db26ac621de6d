using MelvoRa.Msx.Frontend.Webclient.Conditions.Validators;
using FluentValidation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator
{
    /// <summary>
    /// Common framework for every extensions derivate to handle the connection
    /// to FluentValidation
    /// </summary>
    public static class RuleBuilderExtensions
    {
        /// <summary>
        /// Check if a CndLogical does not contain any CndGlobals
        /// We do not want CndGlobals in Structures for now
        /// </summary>
        /// <typeparam name="T">Validation Context Type (usually class WebConditionStructure)</typeparam>
        /// <param name="ruleBuilder"></param>
        /// <returns></returns>
        public static IRuleBuilderOptions<T, CndLogical> NotContainsCndGlobal<T>(this IRuleBuilder<T, CndLogical> ruleBuilder)
        {
            // These methods only attach the named validator to the rule, so options such as When
            // or WithMessage can be chained onto the result.
            NotContainsCndGlobalValidator<T> notContainsCndGlobal = new NotContainsCndGlobalValidator<T>();
            return ruleBuilder.SetValidator(notContainsCndGlobal);
        }

        /// <summary>
        /// Check if a CndLogical does not exceed a maximum depth
        /// </summary>
        /// <typeparam name="T">Validation Context Type (usually class WebConditionStructure)</typeparam>
        /// <param name="ruleBuilder"></param>
        /// <param name="maxDepth">Maximum depth</param>
        /// <returns></returns>
        public static IRuleBuilderOptions<T, CndLogical> NotExceedsMaxDepth<T>(this IRuleBuilder<T, CndLogical> ruleBuilder, int maxDepth)
        {
            // maxDepth is passed unchanged to the validator; this method does no range check on
            // it.
            NotExceedsMaxDepthValidator<T> notExceedsMaxDepth = new NotExceedsMaxDepthValidator<T>(maxDepth);
            return ruleBuilder.SetValidator(notExceedsMaxDepth);
        }

        /// <summary>
        /// Check if a CndLogical does not contain any cyclic condition reference 
        /// </summary>
        /// <typeparam name="T">Validation Context Type (usually class WebConditionStructure)</typeparam>
        /// <param name="ruleBuilder"></param>
        /// <returns></returns>
        public static IRuleBuilderOptions<T, CndLogical> NotContainsConditionCycleValidator<T>(this IRuleBuilder<T, CndLogical> ruleBuilder)
        {
            // The method carries the same name as the validator class it attaches, which is why it
            // ends in Validator unlike the two above.
            NotContainsConditionCycleValidator<T> notContainsConditionCycle = new NotContainsConditionCycleValidator<T>();
            return ruleBuilder.SetValidator(notContainsConditionCycle);
        }
    }
}
