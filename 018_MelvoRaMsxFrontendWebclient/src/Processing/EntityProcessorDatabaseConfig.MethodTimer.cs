/*
 * Stores a tenant's entities as one XML document in ConfigData: LoadConfig parses that text into a
 * SellenorDBContext, and SaveConfig serializes a context back and saves it. Reads load without the
 * lock and, with request caching on, may reuse a context already kept in the per-request cache.
 * DeleteEntities and UpdateEntity load with the lock kept, change the context, then call
 * SaveConfig once. If a lock is still held when Dispose runs, it logs that changes were not
 * committed before disposing ConfigData. LoadConfig and SaveConfig each log their elapsed
 * milliseconds through MethodTimeLogger, even when they throw.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.Linq;
namespace MelvoRa.Msx.Frontend.Webclient.Processing;

/// <summary>
/// Reads and writes one tenant configuration through ConfigData, parsing it into a SellenorDBContext;
/// loads may be shared through the per-request cache under the config cache key.
/// </summary>
public class EntityProcessorDatabaseConfig : IEntityProcessor {
    private readonly ILogger<EntityProcessorDatabaseConfig> _logger;
    private readonly ConfigData.ConfigData _config;
    /// <summary>
    /// When true, a failed load or a blank document yields an empty in-memory context instead of
    /// ExceptionServerError.
    /// </summary>
    private readonly bool _allowMissing;
    /// <summary>
    /// Its Value is the key under which LoadConfig reads and stores the parsed context in the
    /// request cache.
    /// </summary>
    private readonly Caching.ConfigCacheKey _configCacheKey;
    private readonly RegistrationMethods _registrationMethods;
    private readonly Caching.ICurrentRequestCache _requestCache;

    /// <summary>
    /// Passed to every ConfigData Load, Save, Backup and Remove call made here; five seconds unless
    /// set.
    /// </summary>
    public Cymerel.SellenorDuration Timeout { get; set; } = Cymerel.SellenorDuration.FromSeconds(5);

    public EntityProcessorDatabaseConfig(ILogger<EntityProcessorDatabaseConfig> logger, ConfigData.ConfigData config, bool allowMissing, Caching.ConfigCacheKey configCacheKey, RegistrationMethods getProvider, Caching.ICurrentRequestCache requestCache) {
        this._logger = logger;
        this._config = config;
        this._allowMissing = allowMissing;
        this._configCacheKey = configCacheKey;
        this._registrationMethods = getProvider;
        this._requestCache = requestCache;
    }

    /// <summary>
    /// Cancel all modifications to current ConfigData if any.
    /// </summary>
    public void Dispose() {
        // HasLock still true means a locked load was not followed by a committed save; this only
        // logs, and ConfigData is disposed either way.
        if (_config.HasLock) {
            _logger.LogDebug("Configuration changes were not committed! Rolling back.");
        }
        this._config.Dispose();
    }
    /// <inheritdoc Cref="IEntityProcessor.DeleteEntities(SellenorRFLSchema, SellenorDBSelector)"/>
    public MultipleEntityProcessingResult DeleteEntities(SellenorRFLSchema schema, SellenorDBSelector sel) {
        var result = new MultipleEntityProcessingResult();

        // Loading with keepLock holds the ConfigData lock until SaveConfig below, around the whole
        // read, delete and write.
        SellenorDBContext ctx = LoadConfig(true);
        SellenorDBEntityCollection entities = ctx.LoadEntitiesBySchema(schema, sel, true);

        var deletedEntities = Gemini.SellenorDBDatabase.CreateMemoryContext();

        // Each selected entity is deleted and reported as a success; an empty selection still
        // saves the unchanged context.
        foreach (SellenorDBEntity e in entities) {
            Gemini.Contexts.CopyToContext(deletedEntities, e, 0L, true);
            ctx.DeleteEntity(e);
            result.SuccessEntities.Add(e);
        }
        SaveConfig(ctx);

        return result;
    }

    /// <inheritdoc Cref="IEntityProcessor.GetEntityByID(SellenorRFLSchema, long, Data.ReferenceResolving)"/>
    public virtual SellenorDBEntity? GetEntityByID(SellenorRFLSchema schema, long id, Data.ReferenceResolving p) {
        // The selector filters on the ID, and FirstOrDefault checks ObjectID again, yielding null
        // when nothing matches.
        SellenorDBSelector sel = new(true);
        sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id));
        return GetEntities(schema, sel, p).FirstOrDefault(e => id == e.ObjectID);
    }

    /// <inheritdoc Cref="IEntityProcessor.GetEntities(SellenorRFLSchema, SellenorDBSelector, Data.ReferenceResolving)"/>
    public SellenorDBEntityCollection GetEntities(SellenorRFLSchema schema, SellenorDBSelector selector, Data.ReferenceResolving p) => LoadConfig(false).LoadEntitiesBySchema(schema, selector, true);

    /// <inheritdoc Cref="IEntityProcessor.LoadEntities{T}(out SellenorDBCollection{T}, SellenorDBSelector, Data.ReferenceResolving)"/>
    public int LoadEntities<T>(out SellenorDBCollection<T> col, SellenorDBSelector selector, Data.ReferenceResolving p) where T : SellenorDBEntity, new() {
        // A new T is built only to read its Schema; the return value is the number of entities
        // loaded.
        SellenorDBEntityCollection col2 = GetEntities(new T().Schema, selector, p);
        col = new SellenorDBCollection<T>(col2);
        return col.Count;
    }

    /// <inheritdoc Cref="IEntityProcessor.UpdateEntity(SellenorDBEntity)"/>
    public SingleEntityProcessingResult UpdateEntity(SellenorDBEntity entity) {
        SellenorDBContext ctx = LoadConfig(true);
        SellenorDBEntity mirrorEntity;
        // An unsaved entity is copied into the context; a saved one is looked up by ObjectID and
        // answers 404 if it is absent, without saving.
        if (entity.IsUnsaved) {
            mirrorEntity = Gemini.Contexts.CopyToContext(ctx, entity);
        } else {
            mirrorEntity = ctx.LoadEntityByID(entity.Schema, entity.ObjectID);
            if (mirrorEntity == null) {
                _logger.LogDebug("Entity with ID {EntityObjectId} of schema '{SchemaClassName}' was not found!", entity.ObjectID, entity.Schema.ClassName);
                return new SingleEntityProcessingResult { Status = 404, Reason = $"Entity with ID {entity.ObjectID} of schema '{entity.Schema.ClassName}' was not found!" };
            }
            // With ChangeOnlyIfValueChanged set, copying an identical value leaves that member
            // unchanged; members excluded by PRP_EXCLUDE_DEFAULT are not copied.
            mirrorEntity.ChangeOnlyIfValueChanged = true;
            SellenorDBEntity.CopyData(mirrorEntity, entity, NUM.PRP_EXCLUDE_DEFAULT);
        }
        ctx.UpdateEntity(mirrorEntity);

        // The limit check runs on the changed context before saving, so if it throws SaveConfig is
        // never reached and the lock is left for Dispose.
        this.Limiter?.CheckBySchema(entity.Schema, ctx, true);

        SaveConfig(ctx);

        // Returns the caller's entity, not the copy held by the context; a new one answers with the copy, which has its ID.
        return new SingleEntityProcessingResult { Entity = entity.IsUnsaved ? mirrorEntity : entity };
    }

    /// <inheritdoc Cref="IEntityProcessor.Backup()"/>
    public bool Backup() {
        // The current lock state is passed along; a failure turns ConfigData's message into an
        // ExceptionServerError.
        if (!_config.Backup(_config.HasLock, this.Timeout, null, out string msg)) {
            _logger.LogError("{Message} Throwing exception.", msg);
            throw new Exceptions.ExceptionServerError(nameof(EntityProcessorDatabaseConfig), msg);
        }
        return true;
    }

    /// <summary>
    /// Null by default, in which case UpdateEntity skips the limit check.
    /// </summary>
    public Configurations.TenantConfigurationLimits? Limiter { get; set; } = null;

    /// <summary>
    /// Load ConfigData and parse as SellenorDBContext.
    /// </summary>
    /// <param name="keepLock">Whether to keep lock after loading.</param>
    /// <returns>Return loaded configuration data.</returns>
    /// <exception cref="Exceptions.ExceptionServerError">If loading failed because ConfigData had no content but allowMissing was false.</exception>
    internal SellenorDBContext LoadConfig(bool keepLock) {
        long begin = Stopwatch.GetTimestamp();
        try {
            // The cache is read only when keepLock is false; a locked load always goes to
            // ConfigData, though its result still replaces the cached context below.
            bool isCachingEnabled = _requestCache.IsConfigLoadCacheEnabled();
            if (isCachingEnabled && !keepLock
                && _requestCache.TryLoadConfig(_configCacheKey.Value, out var cachedContext)) {
                _logger.LogDebug("Loaded configuration '{ConfigCacheKey}' from request cache.", _configCacheKey.Value);
                return cachedContext;
            }

            SellenorDBContext parsedContext;
            // A failed load and a whitespace-only document are treated alike: with allowMissing
            // false either one throws, otherwise an empty memory context with the registered
            // schemata is used.
            if (!_config.Load(out string data, keepLock, this.Timeout, out string msg) || data.Trim().Length == 0) {
                if (!_allowMissing) {
                    _logger.LogError("{Message} Throwing exception.", msg);
                    throw new Exceptions.ExceptionServerError(nameof(EntityProcessorDatabaseConfig), msg);
                }

                parsedContext = SellenorDBDatabase.CreateMemoryContext();
                RegisterSchemata(parsedContext.SchemaSet);
            } else {
                var database = new Gemini.Serializer.xml.SellenorDBDatabaseXML(data, new Gemini.Serializer.xml.SellenorDBDatabaseXML.Options {
                    IgnoreMasterId = _registrationMethods.IgnoreMasterId,
                    IgnoreNonPersistant = false
                });
                RegisterSchemata(database.SchemaSet);
                // The crypt engine is assigned only if the XML database is a SellenorDBDatabase,
                // and before Open reads the data.
                if (database is SellenorDBDatabase dbdb) {
                    dbdb.CryptEngine = ConfigurationCryptEngine;
                }
                database.Open();
                parsedContext = database.CreateContext();
            }

            // Both branches get their ID manager provider from the registration callback before
            // every schema is cached.
            parsedContext.IdManagerProvider = _registrationMethods.GetClassIdManagerProvider.Invoke(parsedContext);
            parsedContext.CacheAllSchemata(true);

            // With caching on, later loads without keepLock in the same request return this same
            // context object.
            if (isCachingEnabled) {
                _requestCache.SetConfig(_configCacheKey.Value, parsedContext);
                _logger.LogDebug("Stored configuration '{ConfigCacheKey}' in request cache.", _configCacheKey.Value);
            }
            return parsedContext;
        } finally {
            long end = Stopwatch.GetTimestamp();
            long elapsed = end - begin;
            // Stopwatch ticks become TimeSpan ticks by the factor TicksPerSecond over Frequency;
            // with a Frequency of 10,000,000 the factor is 1, so 25,000,000 elapsed ticks log as
            // 2500 ms.
            TimeSpan elapsedTimeSpan = new((long)(TimeSpan.TicksPerSecond / (double)Stopwatch.Frequency * elapsed));
            // The reflection lookup selects the non-public LoadConfig(bool) overload so the time
            // is logged against this method.
            Diagnostics.MethodTimeLogger.Log(typeof(EntityProcessorDatabaseConfig).GetMethod(nameof(LoadConfig), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new []{typeof(bool)}, null)!, (long)elapsedTimeSpan.TotalMilliseconds);
        }
    }

    internal void SaveConfig(SellenorDBContext ctx) {
        long begin = Stopwatch.GetTimestamp();
        try {
            // Uses the same static crypt engine and IgnoreMasterId setting that LoadConfig reads
            // with.
            string data = Gemini.Serializer.xml.SellenorDBSerializerXML.SerializeToString(ctx, new() {
                CryptEngine = ConfigurationCryptEngine,
                IgnoreMasterId = _registrationMethods.IgnoreMasterId,
                IgnoreNonPersistant = false
            });
            // A failed save throws ExceptionServerError with ConfigData's message; the timing
            // below is still logged.
            if (!_config.Save(data, false, this.Timeout, false, out string msg)) {
                _logger.LogError("{Message} Throwing exception.", msg);
                throw new Exceptions.ExceptionServerError(nameof(EntityProcessorDatabaseConfig), msg);
            }
        } finally {
            long end = Stopwatch.GetTimestamp();
            long elapsed = end - begin;
            TimeSpan elapsedTimeSpan = new((long)(TimeSpan.TicksPerSecond / (double)Stopwatch.Frequency * elapsed));
            Diagnostics.MethodTimeLogger.Log(typeof(EntityProcessorDatabaseConfig).GetMethod(nameof(SaveConfig), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new []{typeof(SellenorDBContext)}, null)!, (long)elapsedTimeSpan.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Removes the stored configuration within Timeout; the out message carries ConfigData's
    /// explanation.
    /// </summary>
    internal bool DeleteConfig(out string message) => _config.Remove(this.Timeout, out message);

    private void RegisterSchemata(SellenorRFLSchemaSet schemaset) {
        // The caller's schemata are registered first, then the base entity schema.
        _registrationMethods.RegisterSchema.Invoke(schemaset);
        schemaset.RegisterSchema(SellenorDBEntity.ClassSchema);
    }

    /// <summary>
    /// One static instance is shared by all processors for both reading and writing.
    /// </summary>
    private static Gemini.SellenorDBICrypt ConfigurationCryptEngine { get; } = new Gemini.SellenorDBCrypt();
}
