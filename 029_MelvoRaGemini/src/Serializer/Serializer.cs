using System.Collections.Generic;
using System.Diagnostics;

namespace MelvoRa.Gemini.Serializer
{
    /// <summary>
    /// In-memory representation of the serialized data.<br/>
    /// Data are put into an instance of this class to form a serialized version of the Gemini DB.<br/>
    /// The serialized version can then be sent somewhere.
    /// </summary>
    [DebuggerDisplay("{GetType().Name,nq} {null!=CryptEngine?\"(\"+CryptEngine.GetType().Name+\")\":\"\",nq} - {Count} elements serialized")]
    public abstract class ISerializer
    {
        public abstract SellenorDBICrypt CryptEngine { get; set; }
        /// <summary>
        /// call this before writing to the serializer, for each schema you have.<br/>
        /// Only after you've first added schema, you can add the entities of that schema via AddEntity.
        /// </summary>
        /// <param name="schema">schema to add</param>
        public abstract void AddSchema(SellenorRFLSchema schema);
        /// <summary>
        /// adds an entity to the list of serialized ones. The entity's schema must be added already.
        /// </summary>
        /// <param name="entity">entity to join with others in the serializer</param>
        public abstract void AddEntity(SellenorDBEntity entity, SellenorRFLSchema schema);
        /// <summary>
        /// call this after all schema and entities have been added to the serializer<br/>
        /// after you call the Done(), you can no longer add more schemata/entities.
        /// </summary>
        public abstract void Done();
        /// <summary>
        /// how many timestamps did we record into the serializer?
        /// </summary>
        public abstract long Count { get; }
    }

    public static class Services
    {
        /// <summary>
        /// Serializes the database given into the given serializer.
        /// </summary>
        /// <param name="serializer">serializer used for packing the data</param>
        /// <param name="db">database comprising the data to serialize</param>
        /// <returns>number of timestamps written to the serializer</returns>
        public static long Serialize(ISerializer serializer, SellenorDBDatabase db)
        {
            // All schemata are cached first so that CachedSchemata and the loaded entities cover
            // the whole database before the walk begins.
            SellenorDBContext ctx = db.CreateContext();
            ctx.CacheAllSchemata(true);
            return Serialize(serializer, ctx);
        }

        /// <summary>
        /// Serializes the database given into the given serializer.
        /// </summary>
        /// <param name="serializer">serializer used for packing the data</param>
        /// <param name="ctx">context providing the data to serialize</param>
        /// <returns>number of timestamps written to the serializer</returns>
        public static long Serialize(ISerializer serializer, SellenorDBContext ctx)
        {
            // Each schema is added just before its own entities, which meets the rule that
            // AddEntity needs its schema added first.
            foreach (SellenorRFLSchema s in ctx.CachedSchemata)
            {
                serializer.AddSchema(s);

                // Only entities already loaded in the context are written.
                IEnumerable<SellenorDBEntity> allEntities = ctx.GetLoadedEntitiesBySchema(s);
                foreach (SellenorDBEntity entity in allEntities)
                {
                    serializer.AddEntity(entity, s);
                }
            }

            // Done is always called, even when there were no schemata, so an empty database still
            // ends the serializer.
            serializer.Done();

            return serializer.Count;
        }
        /// <summary>
        /// for an object, this function provides the list of attributes to be serialized.
        /// This list might be empty.
        /// </summary>
        /// <param name="e">entity to inspect</param>
        /// <param name="changedOnly">set to true if you only want the changed elements, false if you want all</param>
        /// <returns>list of attributes to serialize</returns>
        public static List<SellenorRFLSchemaElement> GetAttributesToSerialize(SellenorDBEntity e, bool changedOnly)
        {
            if (changedOnly)
            {
                // The ID element is always put first, so a changes-only list still identifies the
                // entity. It may then be the only entry.
                List<SellenorRFLSchemaElement> list = new List<SellenorRFLSchemaElement>();
                list.Add(SellenorDBEntity.MemberSchema.ID);
                list.AddRange(e.ChangedElements);
                return list;
            }
            else
            {
                // Returns the schema's own list rather than a copy.
                return e.Schema.SchemaElements;
            }
        }
    }

}
