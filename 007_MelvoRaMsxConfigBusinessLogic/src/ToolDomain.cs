/*
 * Business logic for ToolDomain entities behind one lazily created shared instance; GetToolDomain
 * returns the entity stored under the fixed ID 1 through the base lookup by ID.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class ToolDomain : BusinessLogicBase<TC.ToolDomain>
    {
        private static readonly object InstanceFactoryLock = new object();
        private static ToolDomain _instance;

        private ToolDomain()
        { }
        
        public static ToolDomain Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new ToolDomain();
                    }
                }
                return _instance;
            }
        }

        public TC.ToolDomain GetToolDomain(SellenorDBContext context)
        {
            // The ID is fixed at 1, so callers always get that same record.
            return GetEntityByID(context, 1L);
        }
    }
}
