/*
 * Entity registry contract: it looks up an entity by schema and object id through an out
 * parameter, registers an entity, optionally with a new id, and uses one.
 */
#region

using System;

#endregion

namespace MelvoRa.Gemini {
    public interface SellenorDBRegistration {
        bool PeekEntity(SellenorRFLSchema schema, Int64 objectId, out SellenorDBEntity item);
        void RegisterEntity(SellenorDBEntity item, bool withNewId);
        bool UseEntity(SellenorDBEntity item);
    }
}
