/*
 * Exposes the base business logic for FingerPrint entities through one shared instance, created
 * lazily on the first Instance read under a lock; no behaviour is added.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class Fingerprint : BusinessLogicBase<TC.FingerPrint>
    {
        private static readonly object InstanceFactoryLock = new object();
        private static Fingerprint _instance;
        private Fingerprint()
        { }

        public static Fingerprint Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new Fingerprint();
                    }
                }
                return _instance;
            }
        }
    }
}
