/*
 * Business logic for notification templates behind one lazily created shared instance. Deleting a
 * template first deletes each of its actions through Action.DeleteAction and then hands the
 * template to the base class for the final delete. A null template is ignored.
 */
using MelvoRa.Gemini;
using System;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class Notification : BusinessLogicBase<TC.NotificationTPL>
    {
        private static readonly object InstanceFactoryLock = new object();
        private static Notification _instance;
        private Notification()
        { }

        public static Notification Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new Notification();
                    }
                }
                return _instance;
            }
        }

        public override void Delete(SellenorDBContext context, TC.NotificationTPL entity)
        {
            if (entity != null)
            {
                foreach (TC.ActionBase action in entity.Actions)
                {
                    Action.DeleteAction(context, action);
                }
                base.Delete(context, entity);
            }
        }
    }
}
