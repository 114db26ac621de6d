/*
 * Clones and deletes condition trees through one lazily created shared instance. Both operations
 * recurse through CndLogical nodes. Cloning copies each child and points it at the cloned parent,
 * while deletion removes all children before the node itself.
 */
using MelvoRa.Gemini;
using TC;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class Condition : BusinessLogicBase<TC.ConditionBase>
    {
        private static Condition _instance;

        /// <summary>
        /// object used to synchronize the creation of the instance
        /// </summary>
        private static readonly object InstanceFactoryLock = new object();

        // Private constructor presents external instantiation of the class
        private Condition()
        {
        }

        public static Condition Instance
        {
            get
            {
                // note: any code that changes the member _instance must be placed inside a lock block
                lock (InstanceFactoryLock)
                {
                    // The lock is taken on every read, and the instance is created on first
                    // access.
                    if (_instance == null)
                    {
                        _instance = new Condition();
                    }
                }

                return _instance;
            }
        }

        public override TC.ConditionBase Clone(SellenorDBContext context, TC.ConditionBase entitySrc)
        {
            TC.ConditionBase objRes = entitySrc.Clone();
            context.UpdateEntity(objRes);

            var condLogical = entitySrc as CndLogical;
            if (condLogical != null)
            {
                // Each child clone is saved by the recursive call, then saved again once
                // ParentCondition points at the new node. For example, a logical node with two
                // leaf children yields three clones.
                foreach (var cond in condLogical.Conditions)
                {
                    TC.ConditionBase objCond = this.Clone(context, cond);
                    objCond.ParentCondition = objRes as CndLogical;
                    context.UpdateEntity(objCond);
                }
            }

            return objRes;
        }

        public override void Delete(SellenorDBContext context, TC.ConditionBase entity)
        {
            var condLogical = entity as CndLogical;
            if (condLogical != null)
            {
                // Children are deleted depth first, and base.Delete then removes this node.
                foreach (var cond in condLogical.Conditions)
                {
                    this.Delete(context, cond);
                }
            }

            base.Delete(context, entity);
        }
    }
}
