/*
 * Stands in for storage by keeping entities in one dictionary per base schema, keyed by ObjectID.
 * UpdateEntity writes entities in, and the load, count and delete overrides all run the same
 * in-memory filter over those dictionaries. All schemas that share a base also share one table,
 * and the schema test in Select tells exact classes from derived ones. Loading hands back the
 * instance a registration already holds for an id, so the caller never sees two objects for one
 * id.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Database that keeps the updated entities in memory only.
    /// </summary>
    public class SellenorDBDatabaseMemory : SellenorDBDatabase
    {
        /// <summary>
        /// The outer key is the base schema (see GrantTable) and the inner key is ObjectID, so
        /// storing an entity again replaces the earlier object for that id.
        /// </summary>
        private readonly Dictionary<SellenorRFLSchema, Dictionary<long, SellenorDBEntity>> _tables =
            new Dictionary<SellenorRFLSchema, Dictionary<long, SellenorDBEntity>>();

        public static SellenorDBDatabaseMemory Create()
        {
            return new SellenorDBDatabaseMemory();
        }

        protected override bool CanInsertEntity => true;

        protected internal override void UpdateEntity(SellenorDBContext context, SellenorDBEntity entity)
        {
            // An unsaved entity is registered with the context first, and only then stored in the
            // table under its ObjectID.
            if (entity.IsUnsaved)
            {
                RegisterEntity(context, entity);
            }

            GrantTable(entity.Schema)[entity.ObjectID] = entity;
        }

        /// <summary>
        /// Matches stored entities and, for a context, entities held only by it; maps each one to
        /// the caller's registered instance and returns those that UseEntity accepts, sorted by the
        /// selector.
        /// </summary>
        protected internal override SellenorDBEntityCollection LoadEntities(SellenorDBRegistration reg, SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            var collection = new SellenorDBEntityCollection();
            var table = GrantTable(schemaClass);
            var matches = Select(table.Values, schemaClass, withDerived, selector);
            // A temporary instance (CreateTemporaryInstance) is held by its context only, and is found as well.
            if (reg is SellenorDBContext context)
            {
                // The Where leaves out ids already in the table, so an entity that is both stored
                // and held by the context is listed only once.
                matches.AddRange(Select(context.GetLoadedEntitiesBySchema(schemaClass).Where(e => !table.ContainsKey(e.ObjectID)), schemaClass, withDerived, selector));
            }

            foreach (var stored in matches)
            {
                var entity = stored;
                // If the registration already holds an instance for this id, that instance is
                // returned instead of the stored one; otherwise the stored object is registered
                // with update: false.
                if (PeekEntity(reg, schemaClass, entity.ObjectID, out var regEntity))
                {
                    entity = regEntity;
                }
                else
                {
                    RegisterEntity(reg, entity, update: false);
                }

                // UseEntity can still reject the entity; it then stays registered but is left out
                // of the collection.
                if (reg.UseEntity(entity))
                {
                    collection.Add(entity);
                }
            }

            // The result order comes only from the selector, not from the dictionary.
            selector.Sort(collection);
            return collection;
        }

        /// <summary>
        /// Unlike LoadEntities, counts only stored entities, not instances held only by a context.
        /// </summary>
        protected override long CountInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            return Select(GrantTable(schemaClass).Values, schemaClass, withDerived, selector).Count;
        }

        /// <summary>
        /// Select has already copied the matches into a list, so removing them from the table does
        /// not disturb the loop; returns the number removed.
        /// </summary>
        protected override long DeleteInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            var table = GrantTable(schemaClass);
            var matches = Select(table.Values, schemaClass, withDerived, selector);
            foreach (var entity in matches)
            {
                table.Remove(entity.ObjectID);
            }

            return matches.Count;
        }

        /// <summary>
        /// Creates the base schema's table on first use, so any schema can be asked for, and
        /// derived schemas share their base's table.
        /// </summary>
        private Dictionary<long, SellenorDBEntity> GrantTable(SellenorRFLSchema schema)
        {
            var schemaBase = schema.Base;
            if (!_tables.TryGetValue(schemaBase, out var table))
            {
                table = new Dictionary<long, SellenorDBEntity>();
                _tables.Add(schemaBase, table);
            }

            return table;
        }

        /// <summary>
        /// With withDerived, any entity whose schema IsRFLType of schemaClass passes, otherwise
        /// only the exact schema; selector.Match then filters, and callers receive a new list they
        /// may change.
        /// </summary>
        private static List<SellenorDBEntity> Select(IEnumerable<SellenorDBEntity> entities, SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            return entities
                .Where(e => withDerived ? e.Schema.IsRFLType(schemaClass) : e.Schema == schemaClass)
                .Where(selector.Match)
                .ToList();
        }
    }
}
