/*
 * A FluentValidation property validator that fails when the condition tree of a logical condition
 * nests deeper than a set limit. The top-level value is not counted: each of its direct children
 * is depth 1, and CheckRecurse adds one for each level down. On failure, the message receives
 * MaxDepth and the schema class name of the first condition found too deep.
 */
using FluentValidation.Validators;
using TC;
using MelvoRa.Gemini;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class NotExceedsMaxDepthValidator<T> : PropertyValidator<T, CndLogical>
    {
        private readonly int _maxDepth;

        public NotExceedsMaxDepthValidator(int maxDepth)
        {
            _maxDepth = maxDepth;
        }

        public override string Name => "NotExceedsMaxDepthValidator";

        public override bool IsValid(ValidationContext<T> context, CndLogical value)
        {
            // A null value or a null condition list is valid.
            if (value?.Conditions == null)
                return true;

            // MaxDepth is added before the walk, so the message has it whichever child fails.
            context.MessageFormatter.AppendArgument("MaxDepth", _maxDepth);
            foreach (var c in value.Conditions)
            {
                if (!CheckRecurse(context, c, 0))
                {
                    return false;
                }
            }   

            return true;
        }

        protected override string GetDefaultMessageTemplate(string errorCode) => "{PropertyName} exceeds max recurse depth of {MaxDepth}. Type of condition where failed is {ConditionTypeWhereFailed}";

        private bool CheckRecurse(ValidationContext<T> context, ConditionBase conditionBase, int currentDepth)
        {
            // With maxDepth 2, a child logical holding a leaf passes at depths 1 and 2, but a leaf
            // one level lower reaches 3 and fails.
            currentDepth++;
            if (currentDepth > _maxDepth)
            {
                context.MessageFormatter.AppendArgument("ConditionTypeWhereFailed", conditionBase.Schema.ClassName);
                return false;
            }

            if (conditionBase is CndLogical log)
            {
                if (log.Conditions == null)
                    return true;

                foreach (var child in log.Conditions)
                {
                    if (!CheckRecurse(context, child, currentDepth))
                    {
                        return false;
                    }
                }            
            }

            return true;
        }
    }
}
