/*
 * Business logic for FPSlama entities behind one lazily created shared instance. Deletion detaches
 * the positive and negative fingerprint relations before the base delete, and cloning links the
 * copy to the source's fingerprints.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class FPSlama : BusinessLogicBase<TC.FPSlama>
    {
        private static readonly object InstanceFactoryLock = new object();
        private static FPSlama _instance;
        private FPSlama()
        { }

        public static FPSlama Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new FPSlama();
                    }
                }
                return _instance;
            }
        }

        public override void Delete(SellenorDBContext context, TC.FPSlama slamaFP)
        {
            if (slamaFP != null)
            {
                // we need that before db-writes get a problem (db referential consistency)
                slamaFP.FingerprintsPos = null;
                slamaFP.FingerprintsNeg = null;

                // delete FPSlama
                base.Delete(context, slamaFP);
            }
        }

        /// <summary>
        /// The base clone is made first. The source's positive and negative fingerprint collections
        /// are then added to it through the relation Add methods, and the result is stored again,
        /// so the caller gets a stored copy that carries both relations.
        /// </summary>
        public override TC.FPSlama Clone(SellenorDBContext context, TC.FPSlama entitySrc)
        {
            TC.FPSlama fpSlama;

            fpSlama = base.Clone(context, entitySrc);

            // add relations
            fpSlama.FingerprintsPosAdd(entitySrc.FingerprintsPos);
            fpSlama.FingerprintsNegAdd(entitySrc.FingerprintsNeg);
            context.UpdateEntity(fpSlama);

            return fpSlama;
        }
    }
}
