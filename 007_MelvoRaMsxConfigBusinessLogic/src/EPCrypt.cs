/*
 * Provides one shared instance whose only query gathers the entities of the EPPGP and EPPGP2
 * schemas from a context into a single collection.
 */
using MelvoRa.Gemini;
using System.Collections.Generic;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class EPCrypt
    {
        private static readonly object InstanceFactoryLock = new object();
        private static EPCrypt _instance;
        private EPCrypt()
        { }

        public static EPCrypt Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new EPCrypt();
                    }
                }
                return _instance;
            }
        }

        public SellenorDBEntityCollection QueryEPPGP(SellenorDBContext context)
        {
            SellenorDBEntityCollection entities;
            SellenorDBEntityCollection epPgpEntities;

            entities = context.LoadEntitiesBySchema(TC.EPPGP.ClassSchema);
            // The second schema's entities are appended to the first collection, so the returned
            // object is that first collection holding both sets, with EPPGP entities ahead of
            // EPPGP2 ones.
            epPgpEntities = context.LoadEntitiesBySchema(TC.EPPGP2.ClassSchema);

            // add entities to collection
            entities.AddRange(epPgpEntities);

            return entities;
        }
    }
}
