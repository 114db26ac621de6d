/*
 * Detects cycles in a condition tree by walking it depth-first and recording each visited
 * condition ID in a list shared across the walk. Reaching an ID a second time fails validation and
 * puts that ID into the error message. IDs are never removed on the way back up, so a condition
 * reached twice through different branches also fails.
 */
using System.Collections.Generic;
using FluentValidation;
using FluentValidation.Validators;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class NotContainsConditionCycleValidator<T> : PropertyValidator<T, TC.ConditionBase>
    {
        public override string Name
        {
            get
            {
                return "NotContainsConditionCycleValidator";
            }
        }

        public override bool IsValid(ValidationContext<T> context, TC.ConditionBase value)
        {
            if (value == null)
            {
                return true;
            }

            // The list is an instance field reused by every call on this validator, so it is
            // cleared first, and the lock keeps concurrent IsValid calls from mixing their IDs.
            lock (_alreadyVisitedConditions)
            {
                _alreadyVisitedConditions.Clear();
                return !ContainsCycleRecurse(context, value);
            }
        }

        protected override string GetDefaultMessageTemplate(string errorCode)
        {
            return "{PropertyName} contains condition cycle. Condition ID is {ConditionID}.";
        }

        private bool ContainsCycleRecurse(ValidationContext<T> context, TC.ConditionBase conditionBase)
        {
            // Returning before the ID is recorded means the same global rule may appear any number
            // of times.
            var cndGlob = conditionBase as TC.CndGlobalRule;
            if (cndGlob != null)
            {
                // by definition, CndGlobalRules are ignored for cycle detection purposes
                return false;
            }

            // Example: logical 1 holds logical 2, which holds logical 1 again; IDs 1 and 2 are
            // recorded, and the third visit finds 1 and reports ConditionID 1.
            if (_alreadyVisitedConditions.Contains(conditionBase.ID))
            {
                context.MessageFormatter.AppendArgument("ConditionID", conditionBase.ID);
                return true;
            }
             
            _alreadyVisitedConditions.Add(conditionBase.ID);

            // Only logical conditions have children; the walk stops at the first child that
            // reports a repeat.
            var cndLog = conditionBase as TC.CndLogical;
            if (cndLog != null && cndLog.Conditions != null)
            {
                foreach (var cnd in cndLog.Conditions)
                {
                    if (ContainsCycleRecurse(context, cnd))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// IDs seen so far in the current IsValid call, which clears the list and holds its lock.
        /// </summary>
        private readonly ICollection<long> _alreadyVisitedConditions = new List<long>();
    }
}
