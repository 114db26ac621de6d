/*
 * Holds an identity map of entities, one id-keyed list per base schema, in front of an optional
 * database, and routes loads, relation navigation, updates and deletes through it. Key lookups
 * check the map first and query only when the schema's list is not marked Cached. Selector queries
 * go through LoadEntities, and element-value and MN loads can use an optional result cache that
 * stores cloned collections. New lists get their id manager from the context itself, which
 * forwards to IdManagerProvider. CacheAllSchemata fills every base list and by default swaps the
 * database for an in-memory one; from then on, unseen schemata get throwaway lists instead of new
 * map entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace MelvoRa.Gemini
{
    [DebuggerDisplay("{DebuggerDisplay(),nq}")]
    public partial class SellenorDBContext : SellenorDBIdManagerProvider, SellenorDBRegistration
    {
        /// <summary>
        /// Result cache for the element-value and MN loads; it is consulted only when the context
        /// was created with cacheLoads true.
        /// </summary>
        private readonly LoadCacheType _loadCache;

        /// <summary>
        /// Optional registration target; Registrar falls back to this context while this field is
        /// null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDBRegistration _registrar;

        /// <summary>
        /// Builds a context over the given database; cacheLoads turns on the per-query result
        /// cache.
        /// </summary>
        public static SellenorDBContext Create(SellenorDBDatabase database, bool cacheLoads)
        {
            return new SellenorDBContext(database, cacheLoads);
        }

        /// <summary>
        /// Same as the two-argument form, with the load cache off.
        /// </summary>
        public static SellenorDBContext Create(SellenorDBDatabase database)
        {
            return Create(database, false);
        }

        /// <summary>
        /// Entities removed by DeleteEntity stay here after their id is reset, so
        /// HasChangedEntities still reports pending changes.
        /// </summary>
        private readonly SellenorDBEntityCollection _deletedEntities = new SellenorDBEntityCollection();

        /// <summary>
        /// database may be null; SchemaSet then stays unset, and UpdateEntity only puts entities
        /// into the map.
        /// </summary>
        private SellenorDBContext(SellenorDBDatabase database, bool cacheLoads)
        {
            LoadCachedOnly = false;

            Database = database;
            // The cache receives the context as its id-manager provider, so each per-schema list
            // asks IdManagerProvider for its manager when that list is created; lists made before
            // a provider swap keep their old manager.
            Cache = new SchemataCache(this) {allCached = false};
            _loadCache = new LoadCacheType {blnCacheEntityLoads = cacheLoads};
            if (database != null)
            {
                // SchemaSet is copied once here; a later assignment to Database does not refresh
                // it.
                SchemaSet = database.SchemaSet;
            }

            // By default the context hands out id managers from the SellenorDBIdManagerHighest
            // provider.
            IdManagerProvider = new SellenorDBIdManagerHighest.Provider(this);
        }

        /// <summary>
        /// Loads by object id for TEntity's schema. pRes is null when nothing matches or when the
        /// id belongs to another schema with the same base; a non-null result of another class
        /// makes the cast throw.
        /// </summary>
        public void LoadEntityByID<TEntity>(out TEntity pRes, long refId) where TEntity : SellenorDBEntity, new()
        {
            // The new TEntity is built only to read its Schema and is never registered with this
            // context.
            var dummy = new TEntity();
            pRes = (TEntity) LoadEntityByKey(dummy.Schema, refId);
        }

        /// <summary>
        /// Returns the first entity of TEntity's schema, derived schemata included, whose element
        /// equals refId; the load cache is not used.
        /// </summary>
        public void LoadEntityBySELong<TEntity>(out TEntity pRes, SellenorRFLSchemaElement schemaElement, long refId)
            where TEntity : SellenorDBEntity, new()
        {
            var dummy = new TEntity();
            pRes = (TEntity) LoadEntityBySELong(dummy.Schema, schemaElement, refId);
        }

        /// <summary>
        /// Filters TEntity's schema on schemaElement equal to refId through the cached
        /// element-value load, copies the result into a fresh TCollection and returns its count.
        /// </summary>
        public long LoadEntitiesBySELong<TCollection, TEntity>(out TCollection entities,
            SellenorRFLSchemaElement schemaElement, long refId)
            where TCollection : SellenorDBCollection<TEntity>, new()
            where TEntity : SellenorDBEntity, new()
        {
            var dummy = new TEntity();
            var col = LoadEntitiesBySELong(dummy.Schema, schemaElement, refId);

            entities = new TCollection();
            entities.Add(col);
            return entities.Count;
        }

        /// <summary>
        /// Loads the link rows of schema whose pSE1 equals refId, and the TEntity entities they
        /// point to through pSE2. The collection is seeded with refId as its ObjectID and pSE1's
        /// related schema before Init receives both lists.
        /// </summary>
        public void LoadMNEntitiesBySELong<TCollectionMn, TEntity, TEntityMn>(out TCollectionMn entities,
            SellenorRFLSchema schema, SellenorRFLSchemaElement pSE1, long refId, SellenorRFLSchemaElement pSE2)
            where TCollectionMn : SellenorDBCollectionMN<TEntity, TEntityMn>, new()
            where TEntity : SellenorDBEntity, new()
            where TEntityMn : SellenorDBEntityMN, new()
        {
            var dummy = new TEntity();
            var col = LoadMNEntitiesBySELong(schema, pSE1, refId, dummy.Schema, pSE2);

            entities = new TCollectionMn {ObjectID = refId, Schema = pSE1.RelatedSchema};
            entities.Init(col);
        }

        /// <summary>
        /// Untyped form of LoadEntityByID; returns null when the id is absent or belongs to a
        /// sibling schema.
        /// </summary>
        public SellenorDBEntity LoadEntityByID(SellenorRFLSchema pSchema, long refId)
        {
            return LoadEntityByKey(pSchema, refId);
        }

        /// <summary>
        /// Follows a forward relation: refId is the stored foreign key, and the lookup runs against
        /// the element's RelatedSchema.
        /// </summary>
        public SellenorDBEntity NavigateRelationTo(SellenorRFLSchemaElement schemaElement, long refId)
        {
            return LoadEntityByKey(schemaElement.RelatedSchema, refId);
        }

        /// <summary>
        /// Follows a relation backwards: loads entities of the related schema whose opposite
        /// element holds id. For id 7, it fetches every related row with that element equal to 7.
        /// </summary>
        public SellenorDBEntityCollection NavigateRelationFrom(long id, SellenorRFLSchemaElement relation)
        {
            return LoadEntitiesBySELong(relation.RelatedSchema, relation.OppositeRelation, id);
        }

        /// <summary>
        /// Resolves an MN relation in two hops: first the link entities of RelatedSchema whose
        /// OppositeRelation equals id, then the targets referenced by MNTargetRelation. Only the
        /// targets are returned; the link rows are dropped.
        /// </summary>
        public SellenorDBEntityCollection NavigateRelationMN(long id, SellenorRFLSchemaElement myRelation)
        {
            return LoadMNEntitiesBySELong(myRelation.RelatedSchema, myRelation.OppositeRelation, id,
                myRelation.MNTargetRelation.RelatedSchema, myRelation.MNTargetRelation).Entities;
        }

        /// <summary>
        /// Chooses the navigation by relation kind, testing MN first, then pure relations, then
        /// plain relations; the first match wins. Any other kind, or a forward reference that
        /// resolves to null, yields an empty collection rather than null.
        /// </summary>
        public SellenorDBEntityCollection NavigateRelation(SellenorDBEntity me, SellenorRFLSchemaElement myRelation)
        {
            var id = me.ObjectID;
            if (myRelation.IsMNRelation())
            {
                return NavigateRelationMN(id, myRelation);
            }

            if (myRelation.IsPureRelation())
            {
                return NavigateRelationFrom(id, myRelation);
            }

            if (myRelation.IsRelation())
            {
                long referenced;
                // The foreign key is read from me's own data and then looked up by key in the
                // related schema.
                myRelation.GetData(me, out referenced);
                var target = NavigateRelationTo(myRelation, referenced);
                if (target != null)
                {
                    return new SellenorDBEntityCollection(target);
                }
            }

            return new SellenorDBEntityCollection();
        }

        /// <summary>
        /// These overloads only fill in defaults; the shortest form uses an empty selector and
        /// includes derived schemata.
        /// </summary>
        public SellenorDBEntityCollection LoadEntitiesBySchema(SellenorRFLSchema schema, SellenorDBSelector select, bool withDerived)
        {
            return LoadEntities(schema, select, withDerived);
        }

        public SellenorDBEntityCollection LoadEntitiesBySchema(SellenorRFLSchema schema, bool withDerived)
        {
            return LoadEntities(schema, SellenorDBSelector.EmptyDBSelector, withDerived);
        }

        public SellenorDBEntityCollection LoadEntitiesBySchema(SellenorRFLSchema schema)
        {
            return LoadEntitiesBySchema(schema, true);
        }

        /// <summary>
        /// Runs the untyped LoadEntities for TEntity's schema, wraps the result in a typed
        /// collection and returns its count.
        /// </summary>
        public long LoadEntities<TEntity>(out SellenorDBCollection<TEntity> entities, SellenorDBSelector select, bool withDerived)
            where TEntity : SellenorDBEntity, new()
        {
            var dummy = new TEntity();
            var col = LoadEntities(dummy.Schema, select, withDerived);

            entities = new SellenorDBCollection<TEntity>(col);
            return entities.Count;
        }

        /// <summary>
        /// Overloads without withDerived pass true, so derived schemata are included by default.
        /// </summary>
        public long LoadEntities<TEntity>(out SellenorDBCollection<TEntity> entities, SellenorDBSelector select)
            where TEntity : SellenorDBEntity, new()
        {
            return LoadEntities(out entities, select, true);
        }

        public long LoadEntities<TEntity>(out SellenorDBCollection<TEntity> entities, bool withDerived)
            where TEntity : SellenorDBEntity, new()
        {
            var dummy = new TEntity();
            var col = LoadEntities(dummy.Schema, SellenorDBSelector.EmptyDBSelector, withDerived);

            entities = new SellenorDBCollection<TEntity>(col);
            return entities.Count;
        }

        public long LoadEntities<TEntity>(out SellenorDBCollection<TEntity> entities)
            where TEntity : SellenorDBEntity, new()
        {
            return LoadEntities(out entities, true);
        }

        /// <summary>
        /// Forms without an out parameter call the out overloads and return the collection those
        /// filled.
        /// </summary>
        public SellenorDBCollection<TEntity> LoadEntities<TEntity>(SellenorDBSelector select, bool withDerived)
            where TEntity : SellenorDBEntity, new()
        {
            LoadEntities(out SellenorDBCollection<TEntity> entities, select, withDerived);
            return entities;
        }

        public SellenorDBCollection<TEntity> LoadEntities<TEntity>(SellenorDBSelector select)
            where TEntity : SellenorDBEntity, new()
        {
            LoadEntities(out SellenorDBCollection<TEntity> entities, select);
            return entities;
        }

        public SellenorDBCollection<TEntity> LoadEntities<TEntity>(bool withDerived)
            where TEntity : SellenorDBEntity, new()
        {
            LoadEntities(out SellenorDBCollection<TEntity> entities, withDerived);
            return entities;
        }

        public SellenorDBCollection<TEntity> LoadEntities<TEntity>() where TEntity : SellenorDBEntity, new()
        {
            LoadEntities(out SellenorDBCollection<TEntity> entities);
            return entities;
        }

        /// <summary>
        /// Creates an entity bound to this context but not registered; it enters the map only
        /// through UpdateEntity or RegisterEntity.
        /// </summary>
        public SellenorDBEntity CreateInstanceBySchema(SellenorRFLSchema schema)
        {
            return CreateEntity(schema, false);
        }

        /// <summary>
        /// Creates the entity and registers it at once with a fresh id from the schema's id
        /// manager, so PeekEntity and GetAllEntities can see it before any save.
        /// </summary>
        public SellenorDBEntity CreateTemporaryInstanceBySchema(SellenorRFLSchema schema)
        {
            return CreateEntity(schema, true);
        }

        private SellenorDBEntity CreateEntity(SellenorRFLSchema schema, bool temporary)
        {
            // The timestamp is taken before the try, so the finally block times both normal
            // returns and exceptions.
            var currentTimestamp = Stopwatch.GetTimestamp();

            try
            {
                // A CreateInstance result that is not a SellenorDBEntity makes this cast throw;
                // the call is still logged.
                var result = (SellenorDBEntity) schema.CreateInstance();
                result.DBContext = this;
                if (temporary)
                {
                    RegisterEntity(result, true);
                }

                return result;
            }
            finally
            {
                var afterTimestamp = Stopwatch.GetTimestamp();
                var timestampDiff = afterTimestamp - currentTimestamp;
                // Converts Stopwatch units to TimeSpan ticks of 100 ns. A 2.5 ms call gives 25000
                // ticks and logs 2, because the cast truncates TotalMilliseconds.
                var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                var resultInTimeSpan = new TimeSpan(ticks);
                // The private method is found by reflection with its exact parameter types, so the
                // log entry names this overload.
                Diagnostics.MethodTimeLogger.Log(
                    typeof(SellenorDBContext).GetMethod("CreateEntity", System.Reflection.BindingFlags.NonPublic
                                                                   | System.Reflection.BindingFlags.Instance, null,
                        new[] {typeof(SellenorRFLSchema), typeof(bool)}, null),
                    (long) resultInTimeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Saves one entity. With a database, the work is delegated to Database.UpdateEntity;
        /// without one, the entity is only put into the map.
        /// </summary>
        public void UpdateEntity(SellenorDBEntity item)
        {
            var currentTimestamp = Stopwatch.GetTimestamp();
            try
            {
                // Reference comparison: an entity bound to any other context, or to none, is
                // rejected before anything is written.
                if (item.DBContext != this)
                {
                    throw new GeminiException("FATAL: Wrong Context in UpdateEntity! Item does not belong to this Context.");
                }

                if (Database == null)
                {
                    // Unsaved entities are registered with a new id. A saved entity is registered
                    // under its existing id only if the map lacks that id, so one already present
                    // is left alone; a copy with id 12 absent from the map is added under 12.
                    if (item.IsUnsaved || !PeekEntity(item.Schema, item.ID, out _))
                    {
                        RegisterEntity(item, item.IsUnsaved);
                    }
                }
                else
                {
                    Database.UpdateEntity(this, item);
                }
            }
            finally
            {
                var afterTimestamp = Stopwatch.GetTimestamp();
                var timestampDiff = afterTimestamp - currentTimestamp;
                var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                var resultInTimeSpan = new TimeSpan(ticks);
                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBContext).GetMethod("UpdateEntity",
                        new[] {typeof(SellenorDBEntity)}),
                    (long) resultInTimeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Updates run in enumeration order; the first exception stops the loop, leaving earlier
        /// items saved and later ones untouched.
        /// </summary>
        public void UpdateEntities(IEnumerable<SellenorDBEntity> items)
        {
            var currentTimestamp = Stopwatch.GetTimestamp();
            try
            {
                foreach (var item in items)
                {
                    UpdateEntity(item);
                }
            }
            finally
            {
                var afterTimestamp = Stopwatch.GetTimestamp();
                var timestampDiff = afterTimestamp - currentTimestamp;
                var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                var resultInTimeSpan = new TimeSpan(ticks);
                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBContext).GetMethod("UpdateEntities",
                        new[] {typeof(IEnumerable<SellenorDBEntity>)}),
                    (long) resultInTimeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Saves every loaded entity whose IsChanged is set; with resetToUnchanged, the flag is
        /// cleared after each update returns.
        /// </summary>
        public void UpdateChangedEntities(bool resetToUnchanged = false)
        {
            var currentTimestamp = Stopwatch.GetTimestamp();
            try
            {
                // Cache.Keys and GetLoadedEntitiesBySchema both return copies, so UpdateEntity may
                // register entities or create lists without breaking these loops.
                foreach (var schema in Cache.Keys)
                {
                    foreach (var entity in GetLoadedEntitiesBySchema(schema))
                    {
                        if (entity.IsChanged)
                        {
                            UpdateEntity(entity);
                            if (resetToUnchanged)
                            {
                                entity.SetUnchanged();
                            }
                        }
                    }
                }
            }
            finally
            {
                var afterTimestamp = Stopwatch.GetTimestamp();
                var timestampDiff = afterTimestamp - currentTimestamp;
                var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                var resultInTimeSpan = new TimeSpan(ticks);
                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBContext).GetMethod("UpdateChangedEntities",
                        new[] {typeof(bool)}),
                    (long) resultInTimeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// A pending deletion counts as a change, so the deleted list is checked before the loaded
        /// entities are scanned; the scan stops at the first changed one.
        /// </summary>
        public bool HasChangedEntities()
        {
            var currentTimestamp = Stopwatch.GetTimestamp();
            try
            {
                if (_deletedEntities.Count != 0)
                {
                    return true;
                }

                foreach (var schema in Cache.Keys)
                {
                    foreach (var entity in GetLoadedEntitiesBySchema(schema))
                    {
                        if (entity.IsChanged)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            finally
            {
                var afterTimestamp = Stopwatch.GetTimestamp();
                var timestampDiff = afterTimestamp - currentTimestamp;
                var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                var resultInTimeSpan = new TimeSpan(ticks);
                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBContext).GetMethod("HasChangedEntities", new Type[] { }),
                    (long) resultInTimeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Closes the current database, if any, and replaces it with a new in-memory one. Database
        /// is non-null afterwards, so UpdateEntity takes the Database branch from then on.
        /// </summary>
        public void DetachDatabase()
        {
            Database?.Close();
            Database = SellenorDBDatabaseMemory.Create();
        }

        /// <summary>
        /// Loads the entities of every schema into the map once, then by default detaches from the
        /// database.
        /// </summary>
        public void CacheAllSchemata(bool detachDatabase = true)
        {
            var currentTimestamp = Stopwatch.GetTimestamp();
            try
            {
                // With no database, or with everything already cached, loading is skipped, but
                // detachDatabase still applies.
                if (Database != null && !Cache.allCached)
                {
                    foreach (var s in SchemaSet.Schemata)
                    {
                        // Several schemata can share a Base. The Cached flag on the shared list
                        // makes each base load run once, with derived schemata included.
                        var schemaBase = s.Base;
                        var sil = GrantSchemaEntities(schemaBase);
                        if (!sil.Cached)
                        {
                            LoadEntities(schemaBase, SellenorDBSelector.EmptyDBSelector, true);
                            sil.Cached = true;
                        }
                    }

                    // Set only after the loop, because once allCached is true
                    // GrantSchemaInstanceList stops adding new lists to the map.
                    Cache.allCached = true;
                }

                if (detachDatabase)
                {
                    DetachDatabase();
                }
            }
            finally
            {
                var afterTimestamp = Stopwatch.GetTimestamp();
                var timestampDiff = afterTimestamp - currentTimestamp;
                var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                var resultInTimeSpan = new TimeSpan(ticks);
                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBContext).GetMethod("CacheAllSchemata",
                        new[] {typeof(bool)}),
                    (long) resultInTimeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Uses only the Schema and ObjectID of each passed entity: each is looked up through this
        /// context's LoadEntityByKey, and the returned instance is dropped.
        /// </summary>
        public void InsertCopy(SellenorDBEntityCollection pCol)
        {
            foreach (var ent in pCol)
            {
                LoadEntityByKey(ent.Schema, ent.ObjectID);
            }
        }

        /// <summary>
        /// Deletes by ObjectID from the database, if there is one, and from the map; returns true
        /// if either removal happened.
        /// </summary>
        public bool DeleteEntity(SellenorDBEntity entity)
        {
            var currentTimestamp = Stopwatch.GetTimestamp();
            try
            {
                if (entity == null)
                {
                    return false;
                }

                var dbDeleted = false;
                if (Database != null)
                {
                    // A selector with one filter on the ID member; a non-zero count from Delete
                    // marks the database delete as done.
                    var sel = new SellenorDBSelector(true);
                    sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, entity.ObjectID));
                    dbDeleted = Database.Delete(entity.Schema, sel) != 0;
                }

                // Remove is the left operand, so the map entry is removed even when the database
                // delete already succeeded.
                var deleted = Cache.GrantSchemaInstanceList(entity.Schema).Remove(entity.ObjectID) || dbDeleted;
                if (deleted)
                {
                    // The removed entity gets UnsavedId and no context, so UpdateEntity rejects it
                    // on the context check until it is registered again.
                    entity.ObjectID = SellenorDBEntity.UnsavedId;
                    entity.DBContext = null;
                    _deletedEntities.Add(entity);
                }

                return deleted;
            }
            finally
            {
                var afterTimestamp = Stopwatch.GetTimestamp();
                var timestampDiff = afterTimestamp - currentTimestamp;
                var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                var resultInTimeSpan = new TimeSpan(ticks);
                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBContext).GetMethod("DeleteEntity",
                        new[] {typeof(SellenorDBEntity)}),
                    (long) resultInTimeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Sums entity counts over all schema lists, counted under the cache lock.
        /// </summary>
        public long GetSize()
        {
            return Cache.Count;
        }

        /// <summary>
        /// Set for a scope by CachedOnly.
        /// </summary>
        public bool LoadCachedOnly { get; set; }

        /// <summary>
        /// Alias of Database; it reads and writes the same property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SellenorDBDatabase Serializer
        {
            get { return Database; }
            set { Database = value; }
        }

        public SellenorDBDatabase Database { get; set; }

        public SellenorRFLSchemaSet SchemaSet { get; set; }

        /// <summary>
        /// Source of id managers; it is consulted each time a new schema list is created, through
        /// the explicit interface member below.
        /// </summary>
        public SellenorDBIdManagerProvider IdManagerProvider { get; set; }

        /// <summary>
        /// Lets the context serve as the provider handed to SchemataCache, forwarding to whatever
        /// IdManagerProvider holds at that moment.
        /// </summary>
        SellenorDBIdManager SellenorDBIdManagerProvider.CreateForSchema(SellenorRFLSchema schema)
        {
            return IdManagerProvider.CreateForSchema(schema);
        }

        /// <summary>
        /// Snapshot of the base schemata that currently have a list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList<SellenorRFLSchema> CachedSchemata => Cache.Keys;

        /// <summary>
        /// Scope guard for LoadCachedOnly: construction saves the current value and sets the
        /// requested one, and Dispose restores the saved value. For example, false becomes true
        /// inside the scope and false again after Dispose; nested scopes unwind correctly when
        /// disposed in reverse order.
        /// </summary>
        public class CachedOnly : IDisposable
        {
            private readonly bool _loadCachedOnly;
            private readonly SellenorDBContext _context;

            public CachedOnly(SellenorDBContext ctx, bool cachedOnly = true)
            {
                _context = ctx;
                _loadCachedOnly = ctx.LoadCachedOnly;

                ctx.LoadCachedOnly = cachedOnly;
            }

            public void Dispose()
            {
                _context.LoadCachedOnly = _loadCachedOnly;
            }
        }

        /// <summary>
        /// Maps each base schema to its id-keyed entity list; every access to _dict happens under a
        /// lock on it.
        /// </summary>
        [DebuggerDisplay("Schema cache: {_dict.Count} schemata, {Count} instances{allCached?\" (COMPLETE)\":\"\",nq}")]
        private sealed class SchemataCache
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly SellenorDBIdManagerProvider _provider;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly Dictionary<SellenorRFLSchema, SchemaInstanceList> _dict =
                new Dictionary<SellenorRFLSchema, SchemaInstanceList>();

            /// <summary>
            /// provider is the owning context, which supplies an id manager for each new list.
            /// </summary>
            public SchemataCache(SellenorDBIdManagerProvider provider)
            {
                _provider = provider;
            }

            /// <summary>
            /// Total number of entities across all lists, counted under the lock; lists of 3 and 4
            /// entities give 7.
            /// </summary>
            public long Count
            {
                get
                {
                    var result = 0L;

                    lock (_dict)
                    {
                        foreach (var inst in _dict.Values)
                        {
                            result += inst.Count;
                        }
                    }

                    return result;
                }
            }

            /// <summary>
            /// Debugger view keyed by class name that leaves out empty lists; if two schemata share
            /// a ClassName, the one visited later replaces the other.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            private Dictionary<string, SchemaInstanceList> CachedEntities
            {
                get
                {
                    lock (_dict)
                    {
                        var result = new Dictionary<string, SchemaInstanceList>();
                        foreach (var s in _dict.Keys)
                        {
                            var il = _dict[s];
                            if (il.Count != 0)
                            {
                                result[s.ClassName] = il;
                            }
                        }

                        return result;
                    }
                }
            }

            /// <summary>
            /// Returns a copy, so callers can iterate while the map grows.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public List<SellenorRFLSchema> Keys
            {
                get
                {
                    lock (_dict)
                    {
                        return new List<SellenorRFLSchema>(_dict.Keys);
                    }
                }
            }

            public bool allCached { get; set; }

            /// <summary>
            /// Empties the map and clears allCached, so lists are created again on demand.
            /// </summary>
            public void Clear() { lock (_dict) { _dict.Clear(); } allCached = false; }

            /// <summary>
            /// Returns the list for the schema's Base, creating and storing it if it is missing;
            /// schemata B and C with Base A both receive A's list.
            /// </summary>
            public SchemaInstanceList GrantSchemaInstanceList(SellenorRFLSchema schema)
            {
                var schemaBase = schema.Base;

                lock (_dict)
                {
                    if (_dict.TryGetValue(schemaBase, out var il))
                    {
                        return il;
                    }
                }

                // Once everything is cached, an unknown base gets an empty list that is not
                // stored, so anything added to it is not kept in the map.
                if (allCached)
                {
                    return new SchemaInstanceList(_provider.CreateForSchema(schemaBase), schemaBase);
                }

                lock (_dict)
                {
                    var result = new SchemaInstanceList(_provider.CreateForSchema(schemaBase), schemaBase);
                    _dict.Add(schemaBase, result);
                    return result;
                }
            }

            /// <summary>
            /// Indexes live on the base list, so an element declared on a derived schema is indexed
            /// in the list it shares with its base.
            /// </summary>
            public void AddIndex(SellenorRFLSchemaElement se)
            {
                var schemaBase = se.OwningSchema.Base;

                var sil = GrantSchemaInstanceList(schemaBase);
                sil.AddIndexForSE(se);
            }

            /// <summary>
            /// Looks up the schema exactly as given, without taking Base; callers pass the base
            /// schema themselves, as PeekEntity does.
            /// </summary>
            public bool PeekSchemaInstanceList(SellenorRFLSchema pSchema, out SchemaInstanceList inst)
            {
                lock (_dict)
                {
                    return _dict.TryGetValue(pSchema, out inst);
                }
            }
        }

        /// <summary>
        /// Identity map for one base schema: object id to entity, plus optional value indexes per
        /// schema element.
        /// </summary>
        [DebuggerDisplay("{DebuggerDisplay(),nq}")]
        private sealed class SchemaInstanceList : Dictionary<long, SellenorDBEntity>
        {
            /// <summary>
            /// Maps an element value to the entities that hold it.
            /// </summary>
            public class Index : Dictionary<object, SellenorDBEntityCollection>
            {
            }

            public class IndexList : Dictionary<SellenorRFLSchemaElement, Index>
            {
            }

            private readonly SellenorDBIdManager _idManager;
            private readonly SellenorRFLSchema _schema;

            public IndexList Indexes { get; } = new IndexList();

            public SchemaInstanceList(SellenorDBIdManager man, SellenorRFLSchema schema)
            {
                Cached = false;
                _idManager = man;
                _schema = schema;
            }

            private string DebuggerDisplay()
            {
                return
                    $"Schema instance list: {Count} entities{(Cached ? " (CACHED)" : string.Empty)} of schema '{_schema.ClassName}', ID manager: {_idManager.GetType().Name}";
            }

            public bool Cached { get; set; }

            /// <summary>
            /// Stores the entity under its ObjectID, replacing any entry with the same id, and
            /// files it under each index whose element belongs to its schema; returns the id used.
            /// </summary>
            public long AddEntity(SellenorDBEntity item, bool withNewId)
            {
                var currentTimestamp = Stopwatch.GetTimestamp();
                try
                {
                    var result = item.ObjectID;
                    // With withNewId, the manager supplies the next free id, which is written to
                    // the entity before it is stored.
                    if (withNewId)
                    {
                        result = _idManager.GetNextFreeID();
                        item.ObjectID = result;
                    }

                    this[item.ObjectID] = item;

                    foreach (var se in Indexes.Keys)
                    {
                        // Elements of other schemata sharing this base do not apply to this entity
                        // and are skipped.
                        if (!item.Schema.IsRFLType(se.OwningSchema))
                        {
                            continue;
                        }

                        // The index key is the element's value, so entities with equal values
                        // share one collection; two entities with value 5 both end up in idx[5].
                        var obj = se.GetData(item);
                        var idx = Indexes[se];

                        if (idx.ContainsKey(obj))
                        {
                            idx[obj].Add(item);
                        }
                        else
                        {
                            var col = new SellenorDBEntityCollection {item};
                            idx[obj] = col;
                        }
                    }

                    return result;
                }
                finally
                {
                    var afterTimestamp = Stopwatch.GetTimestamp();
                    var timestampDiff = afterTimestamp - currentTimestamp;
                    var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                    var resultInTimeSpan = new TimeSpan(ticks);
                    Diagnostics.MethodTimeLogger.Log(typeof(SchemaInstanceList).GetMethod("AddEntity",
                            new[] {typeof(SellenorDBEntity), typeof(bool)}),
                        (long) resultInTimeSpan.TotalMilliseconds);
                }
            }

            /// <summary>
            /// Replaces any existing index for the element with an empty one. Entities already in
            /// the list are not added; only later AddEntity calls fill it.
            /// </summary>
            public void AddIndexForSE(SellenorRFLSchemaElement se)
            {
                Indexes[se] = new Index();
            }
        }

        /// <summary>
        /// Query-result cache keyed by strings built from hash codes. Stored and returned
        /// collections are clones, so callers cannot change the cached contents.
        /// </summary>
        [DebuggerDisplay("Load cache: {blnCacheEntityLoads?Count+\" entities\":\"OFF\",nq}")]
        private sealed class LoadCacheType : SellenorKey.Dictionary<SellenorDBEntityCollection>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool blnCacheEntityLoads { get; set; }

            /// <summary>
            /// On a hit, returns a clone of the stored collection; on a miss, returns false and
            /// sets col to null.
            /// </summary>
            public bool GetCachedQueryResults(SellenorKey key, out SellenorDBEntityCollection col)
            {
                if (TryGetValue(key, out var theCol))
                {
                    col = theCol.Clone();
                    return true;
                }

                col = null;
                return false;
            }

            /// <summary>
            /// Stores a clone, so later changes to the caller's collection do not reach the cache;
            /// the shown code calls this only after a miss for the same key.
            /// </summary>
            public void SetCachedQueryResults(SellenorKey key, SellenorDBEntityCollection collData)
            {
                var col = collData.Clone();
                Add(key, col);
            }

            /// <summary>
            /// Builds the key from the hex hash codes of schema and element plus the decimal value;
            /// hashes 1f and 2a with value 42 give "SEL=1f|2a|42".
            /// </summary>
            public SellenorKey GetLoadCacheKey(SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement, long value)
            {
                var hashSchema = schema.GetHashCode().ToString("x");
                var SEHash = schemaElement.GetHashCode().ToString("x");
                return (SellenorKey) ("SEL=" + hashSchema + "|" + SEHash + "|" + value.ToString());
            }

            /// <summary>
            /// Uses the decimal hash code of the serialized selector and the flag as True or False,
            /// so equal serialized selectors map to the same key.
            /// </summary>
            public SellenorKey GetLoadCacheKey(SellenorRFLSchema schema, SellenorDBSelector sel, bool withDerived)
            {
                var hashSchema = schema.GetHashCode().ToString("x");
                var selectHash = sel.Serialize(false).GetHashCode();
                return (SellenorKey) ("SEL=" + hashSchema + "|" + selectHash + "|" + withDerived);
            }

            /// <summary>
            /// The MN key starts with a different prefix and adds both schemata, both elements and
            /// the reference id, so it cannot equal an element-value key.
            /// </summary>
            public SellenorKey GetMNLoadCacheKey(SellenorRFLSchema pSchema, SellenorRFLSchemaElement pSE1, long RefID,
                SellenorRFLSchema pSchema2, SellenorRFLSchemaElement pSE2)
            {
                var hashSchema = pSchema.GetHashCode().ToString("x");
                var SL1Hash = pSE1.GetHashCode().ToString("x");
                var hashSchema2 = pSchema2.GetHashCode().ToString("x");
                var SL2Hash = pSE2.GetHashCode().ToString("x");

                return (SellenorKey) ("MNSEL=" + hashSchema + "|" + SL1Hash + "|" + RefID + "|" + hashSchema2 + "|" +
                                 SL2Hash);
            }
        }

        /// <summary>
        /// Loads all entities of schema, derived included, whose element equals value, sorted by
        /// the schema's SortElement when it has one. With the load cache on, a stored result is
        /// returned as a clone before any query is built.
        /// </summary>
        private SellenorDBEntityCollection LoadEntitiesBySELong(SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement,
            long value)
        {
            var key = _loadCache.GetLoadCacheKey(schema, schemaElement, value);

            if (_loadCache.blnCacheEntityLoads && _loadCache.GetCachedQueryResults(key, out var cached))
            {
                return cached;
            }

            var sel = new SellenorDBSelector(true);

            sel.AddNode(SellenorDBFilter.F(schemaElement, value));
            if (schema.SortElement != null)
            {
                sel.AddNode(SellenorDBSort.S(schema.SortElement, true));
            }

            var result = LoadEntities(schema, sel, true);

            // Later identical calls are answered from this stored copy.
            if (_loadCache.blnCacheEntityLoads)
            {
                _loadCache.SetCachedQueryResults(key, result);
            }

            return result;
        }

        /// <summary>
        /// Like the element-value load, but returns only the first match, with no sort and no load
        /// cache.
        /// </summary>
        public SellenorDBEntity LoadEntityBySELong(SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement, long value)
        {
            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(schemaElement, value));

            return LoadEntity(schema, sel, true);
        }

        /// <summary>
        /// Looks the id up in the identity map before going to the database.
        /// </summary>
        private SellenorDBEntity LoadEntityByKey(SellenorRFLSchema schema, long objectId)
        {
            var instances = GrantSchemaEntities(schema);

            if (instances.TryGetValue(objectId, out var result))
            {
                // The list is shared by every schema with the same Base, so the id may belong to a
                // sibling; asking schema B for an id held by a C entity returns null.
                if (!result.IsOfSchema(schema, true))
                {
                    return null;
                }

                return result;
            }

            // A Cached list holds every entity of its base, so a missing id means none exists and
            // no query is made.
            if (instances.Cached)
            {
                return null;
            }

            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, objectId));

            return LoadEntity(schema, sel, true);
        }

        /// <summary>
        /// Loads the link entities first, through their own element-value cache, then the targets
        /// they point to, and returns both lists.
        /// </summary>
        private SellenorDBEntityCollectionMN LoadMNEntitiesBySELong(SellenorRFLSchema schema, SellenorRFLSchemaElement pSE1,
            long RefID, SellenorRFLSchema pSchema2, SellenorRFLSchemaElement pSE2)
        {
            var linkEntities = LoadEntitiesBySELong(schema, pSE1, RefID);

            var key = _loadCache.GetMNLoadCacheKey(schema, pSE1, RefID, pSchema2, pSE2);
            // On a hit, only the targets come from the MN cache; the link list always comes from
            // the element-value load above.
            if (_loadCache.blnCacheEntityLoads && _loadCache.GetCachedQueryResults(key, out var col))
            {
                return new SellenorDBEntityCollectionMN {Entities = col, MNEntities = linkEntities};
            }

            var targetEntities = new SellenorDBEntityCollection();

            // Targets are read only when pSE2 stores a foreign key, that is, a relation that is
            // not pure; otherwise the target list stays empty.
            if (linkEntities.Count > 0 && pSE2.IsRelation() && !pSE2.IsPureRelation())
            {
                foreach (var ent in linkEntities)
                {
                    pSE2.GetData(ent, out long referenced);
                    // Each link is resolved by key, so targets already in the map need no query;
                    // missing targets and sibling-schema targets are skipped.
                    var target = LoadEntityByKey(pSchema2, referenced);
                    if (target != null)
                    {
                        targetEntities.Add(target);
                    }
                }
            }

            if (_loadCache.blnCacheEntityLoads)
            {
                _loadCache.SetCachedQueryResults(key, targetEntities);
            }

            return new SellenorDBEntityCollectionMN {Entities = targetEntities, MNEntities = linkEntities};
        }

        /// <summary>
        /// Falls back to the context itself when no other registrar is set.
        /// </summary>
        public SellenorDBRegistration Registrar
        {
            get { return _registrar ?? this; }
            set { _registrar = value; }
        }

        /// <summary>
        /// Copies the values, so callers may register or delete entities while iterating the
        /// result; a schema seen for the first time gets an empty list.
        /// </summary>
        internal SellenorDBEntityCollection GetLoadedEntitiesBySchema(SellenorRFLSchema schema)
        {
            var instances = GrantSchemaEntities(schema);
            var result = new SellenorDBEntityCollection();
            result.AddRange(instances.Values);
            return result;
        }

        /// <summary>
        /// Returns the first entity of the selector's result, or null when there is none; the order
        /// follows LoadEntities.
        /// </summary>
        private SellenorDBEntity LoadEntity(SellenorRFLSchema schema, SellenorDBSelector select, bool withDerived)
        {
            var instances = LoadEntities(schema, select, withDerived);

            if (instances.Count == 0)
            {
                return null;
            }

            return instances[0];
        }
        
        private SchemataCache Cache { get; }

        /// <summary>
        /// Timed wrapper around the cache lookup; every schema with a common Base gets the same
        /// list.
        /// </summary>
        private SchemaInstanceList GrantSchemaEntities(SellenorRFLSchema schema)
        {
            var currentTimestamp = Stopwatch.GetTimestamp();
            try
            {
                return Cache.GrantSchemaInstanceList(schema);
            }
            finally
            {
                var afterTimestamp = Stopwatch.GetTimestamp();
                var timestampDiff = afterTimestamp - currentTimestamp;
                var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                var resultInTimeSpan = new TimeSpan(ticks);
                Diagnostics.MethodTimeLogger.Log(
                    typeof(SellenorDBContext).GetMethod("GrantSchemaEntities", System.Reflection.BindingFlags.NonPublic |
                                                                          System.Reflection.BindingFlags.Instance, null,
                        new[] {typeof(SellenorRFLSchema)}, null),
                    (long) resultInTimeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Checks the map only: unlike GrantSchemaEntities, it creates no list and makes no query.
        /// </summary>
        public bool PeekEntity(SellenorRFLSchema schema, long objectId, out SellenorDBEntity item)
        {
            var pSchemaBase = schema.Base;
            if (!Cache.PeekSchemaInstanceList(pSchemaBase, out var sil))
            {
                item = null;
                return false;
            }

            return sil.TryGetValue(objectId, out item);
        }

        internal void RegisterEntity(SellenorDBEntity item)
        {
            RegisterEntity(item, false);
        }

        /// <summary>
        /// Adds the entity to its base list, optionally with a new id, and binds it to this
        /// context.
        /// </summary>
        public void RegisterEntity(SellenorDBEntity item, bool withNewId)
        {
            var schema = item.Schema;
            GrantSchemaEntities(schema).AddEntity(item, withNewId);
            item.DBContext = this;
        }

        /// <summary>
        /// Keeps the map in step when an entity's id changes; a change from UnsavedId or to the
        /// same id is ignored. For old 12 and new 40, the entry moves from 12 to 40; index entries
        /// are left as they are.
        /// </summary>
        internal void EntityChangedId(SellenorRFLSchema schema, long oldId, long newId)
        {
            if (oldId == SellenorDBEntity.UnsavedId || oldId == newId)
            {
                return;
            }

            var instances = GrantSchemaEntities(schema);
            if (instances.ContainsKey(oldId))
            {
                instances[newId] = instances[oldId];
                instances.Remove(oldId);
            }
        }

        public void AddIndex(SellenorRFLSchemaElement se)
        {
            Cache.AddIndex(se);
        }

        /// <summary>
        /// Accepts every entity.
        /// </summary>
        public bool UseEntity(SellenorDBEntity item)
        {
            return true;
        }

        /// <summary>
        /// Concatenates the loaded entities of every base list; nothing is loaded from the database
        /// here.
        /// </summary>
        public SellenorDBEntityCollection GetAllEntities()
        {
            var currentTimestamp = Stopwatch.GetTimestamp();
            try
            {
                var result = new SellenorDBEntityCollection();
                foreach (var schema in Cache.Keys)
                {
                    var l = GetLoadedEntitiesBySchema(schema);
                    result.AddRange(l);
                }

                return result;
            }
            finally
            {
                var afterTimestamp = Stopwatch.GetTimestamp();
                var timestampDiff = afterTimestamp - currentTimestamp;
                var ticks = (long) (MethodTimer.MethodTimerHelper.TimestampToTicks * timestampDiff);
                var resultInTimeSpan = new TimeSpan(ticks);
                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBContext).GetMethod("GetAllEntities", new Type[] { }),
                    (long) resultInTimeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Debugger summary with the schema count, the cached entity total and the database type
        /// when one is set.
        /// </summary>
        private string DebuggerDisplay()
        {
            return
                $"{GetType().Name} ({SchemaSet.Schemata.Length} known schemata, {GetSize()} cached entities){(Database != null ? ", " + Database.GetType().Name : string.Empty)}";
        }
    }
}
