/*
 * Singleton that creates the record linking a KAS program to a spam job, with fixed default values
 * for weight, null scale and no-spam weight and a fixed name.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class SpamCCKAS : BusinessLogicBase<TC.SpamCCKAS>
    {
        private static readonly object
            InstanceFactoryLock = new object();

        private static SpamCCKAS _instance = null;

        private SpamCCKAS()
            : base() { }

        public static SpamCCKAS Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                    if (_instance == null)
                        _instance = new SpamCCKAS();
                return _instance;
            }
        }

        /// <summary>
        /// The new record is saved but not returned, and each call adds another record without
        /// checking for one that already links the same pair.
        /// </summary>
        public void CreateSpamCCKas(SellenorDBContext context, TC.JobSpam spamJob, TC.EPKAS epKas)
        {
            TC.SpamCCKAS spamCCKas = Create(context);
            spamCCKas.KASProg = epKas;
            spamCCKas.Job = spamJob;
            spamCCKas.Weight = 100;
            spamCCKas.NullScale = 50;
            spamCCKas.NoSpamWeight = 0;
            spamCCKas.Name = "SpamCCKAS";
            context.UpdateEntity(spamCCKas);
        }
    } // SpamCCKAS
} // MelvoRa.Msx.Config.BusinessLogic
