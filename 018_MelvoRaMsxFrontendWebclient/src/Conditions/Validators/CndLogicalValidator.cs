/*
 * Validates a logical condition by sending each child in Conditions to the validator that matches
 * the child's runtime type, this same validator included for nested logical conditions, so a whole
 * condition tree is checked in one pass. A separate property validator walks a logical condition's
 * children recursively and fails if a CndGlobalRule appears at any depth. The two classes do not
 * call each other.
 */
using FluentValidation;
using FluentValidation.Validators;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndLogicalValidator : AbstractConditionValidator<TC.CndLogical>, ILogicalConditionValidator<TC.CndLogical>
    {
        public CndLogicalValidator()
        {
            // Guards the per-element rule, so a logical condition with a null Conditions list
            // passes; an empty list also passes, having nothing to iterate.
            When(x => x.Conditions != null, () =>
            {
                RuleForEach(y => y.Conditions)
                    .SetInheritanceValidator(v =>
                    {
                        // Adding this instance lets a nested CndLogical be checked by these same
                        // rules, recursing down the tree; each other entry handles one condition
                        // type, and an element whose runtime type matches none of them gets no
                        // checks from this rule.
                        v.Add(this);
                        v.Add(new CndAdFieldRecipientValidator());
                        v.Add(new CndAdFieldSenderValidator());
                        v.Add(new CndCommandValidator());
                        v.Add(new CndDateSentAfterValidator());
                        v.Add(new CndDateSentBeforeValidator());
                        v.Add(new CndGlobalRuleValidator());
                        v.Add(new CndHasAttachmentsValidator());
                        v.Add(new CndHasDeliveryReqValidator());
                        v.Add(new CndHasHeaderValidator());
                        v.Add(new CndHasHtmlBodyValidator());
                        v.Add(new CndHasRawTagValidator());
                        v.Add(new CndHasReadReqValidator());
                        v.Add(new CndHasTagValidator());
                        v.Add(new CndHasVariableValidator());
                        v.Add(new CndHeaderValidator());
                        v.Add(new CndJobExecutedValidator());
                        v.Add(new CndQuarantineMailValidator());
                        v.Add(new CndOrigStringRecValidator());
                        v.Add(new CndOrigStringSndValidator());
                        v.Add(new CndPriorityValidator());
                        v.Add(new CndRawTagValidator());
                        v.Add(new CndRandomValidator());
                        v.Add(new CndSubjectValidator());
                        v.Add(new CndTagValidator());
                        v.Add(new CndTimeframeValidator());
                        v.Add(new CndUserlistValidator());
                        v.Add(new CndVariableValidator());
                    });
            });
        }
    }

    /// <summary>
    /// Property validator for a CndLogical-typed property that fails with the message below when a
    /// CndGlobalRule sits among its children or any deeper descendants.
    /// </summary>
    public class NotContainsCndGlobalValidator<T> : PropertyValidator<T, TC.CndLogical>
    {
        public override string Name
        {
            get
            {
                return "NotContainsCndGlobalValidator";
            }
        }

        public override bool IsValid(ValidationContext<T> context, TC.CndLogical value)
        {
            // A null logical condition, or one with no Conditions list, holds no global rule, so
            // it passes.
            if (value?.Conditions == null)
            {
                return true;
            }

            foreach (var cnd in value.Conditions)
            {
                if (ContainsCndGlobalRuleRecurse(context, cnd))
                {
                    return false;
                }
            }

            return true;
        }

        protected override string GetDefaultMessageTemplate(string errorCode)
        {
            return "{PropertyName} contains CndGlobalRule.";
        }

        /// <summary>
        /// Depth-first search: a CndGlobalRule returns true at once, a CndLogical recurses into
        /// each child and stops at the first hit, and every other type returns false. Example:
        /// Logical[Subject, Logical[GlobalRule]] yields false for Subject, then true from the inner
        /// logical.
        /// </summary>
        private static bool ContainsCndGlobalRuleRecurse(ValidationContext<T> context, TC.ConditionBase conditionBase)
        {
            var conditionGlob = conditionBase as TC.CndGlobalRule;
            if (conditionGlob != null)
            {
                // already found one
                return true;
            }

            var cndLog = conditionBase as TC.CndLogical;
            if (cndLog != null)
            {
                if (cndLog.Conditions == null)
                {
                    return false;
                }

                foreach (var cnd in cndLog.Conditions)
                {
                    if (ContainsCndGlobalRuleRecurse(context, cnd))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
