/*
 * Moves configuration data and tenant security contexts from XML-backed storage into SQL storage.
 * TransferDataFromXmlToSql and TransferSecCtxFromXmlToSql each open a target and a source, and
 * skip the move when the target already holds data. They then pass both contexts to
 * CopyAllSchemata, which copies entities, repoints relations to the copied entities and translates
 * changelog Gemini IDs. When an error is caught during a transfer, Clear empties the target tables
 * and the method returns false instead of rethrowing. Each method measures its own run time with
 * Stopwatch and reports it to MethodTimeLogger in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate;
using MelvoRa.Msx.ConfigUpdate.WebClient;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Processing;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MethodTimer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ObjAccess;
using Role = ObjAccess.Role;

namespace MelvoRa.Msx.Frontend.Webclient.Update
{
    /// <summary>
    /// The WebClientConfiguration is read once in the constructor, so a later change to options
    /// such as ReadOnly is not seen by an existing instance.
    /// </summary>
    public class UpdateStructural : IUpdateStructural
    {
        private readonly ILogger<UpdateStructural> _logger;
        /// <summary>
        /// This logger is handed to each EntityProcessorDatabaseConfig that
        /// CreateTransactionDbConfigData builds.
        /// </summary>
        private readonly ILogger<EntityProcessorDatabaseConfig> _processorLogger;
        private readonly ICurrentRequestCache _requestCache;
        private readonly IChangeLogService _changeLogService;
        private readonly WebClientConfiguration _configurationWebClient;

        public UpdateStructural(
            ILogger<UpdateStructural> logger,
            ILogger<EntityProcessorDatabaseConfig> processorLogger,
            IOptionsMonitor<WebClientConfiguration> configurationWebClient,
            ICurrentRequestCache requestCache,
            IChangeLogService changeLogService)
        {
            _logger = logger;
            _processorLogger = processorLogger;
            _requestCache = requestCache;
            _changeLogService = changeLogService;
            _configurationWebClient = configurationWebClient.CurrentValue;
        }

        /// <summary>
        /// Returns the number of entities copied. Copying runs in schema order and then in load
        /// order. The oldToNew map, keyed by source Gemini ID, is the only link between the copy
        /// pass and the relation pass, so relations can be repaired only after every schema has
        /// been copied.
        /// </summary>
        private int CopyAllSchemata(ITokenRepresentation token,
            SellenorDBContext src,
            SellenorDBContext tgt,
            IEnumerable<SellenorRFLSchema> schemataToCopy)
        {
            long start = Stopwatch.GetTimestamp();
            try
            {
                int count = 0;
                Dictionary<string, SellenorDBEntity> oldToNew = new Dictionary<string, SellenorDBEntity>();
                foreach (SellenorRFLSchema srcSchema in schemataToCopy)
                    src.LoadEntitiesBySchema(srcSchema).ForEach(srcEntity =>
                    {
                        SellenorDBEntity dstEntity = null;
                        // The retry check runs before the increment, so the first failure raises
                        // retryCount to 1. The exception is thrown on the failure seen at
                        // retryCount 21. That gives one first attempt plus 21 retries, spaced 200
                        // ms apart.
                        int retryCount = 0;
                        int maxRetryCount = 20;
                        TimeSpan wait = TimeSpan.FromMilliseconds(200);
                        do
                        {
                            try
                            {
                                // When this was wrapped inside a transaction, `incoming` would
                                // still not receive the content of `outgoing`. So the wrapping
                                // inside a transaction has been removed, and EnableFixups()
                                // inside CopyToContext() set to true (as a fallback measure).
                                tgt.EnableFixups();
                                // The loop ends once this returns a non-null entity. Fixups are
                                // switched on only around the copy, and the local cache is
                                // unlinked straight afterwards, so copied entities do not stay
                                // linked into the next copy.
                                dstEntity = Contexts.CopyToContext(tgt, srcEntity, 7L, true);
                                tgt.BaseContext.LocalCache.UnlinkAll();
                                tgt.DisableFixups();
                            }
                            catch (SellenorDBException e)
                            {
                                // Only SellenorDBException is retried. Any other exception leaves the
                                // loop at once and aborts the whole transfer.
                                if (retryCount > maxRetryCount)
                                    throw new Exception($"Could not copy object {srcEntity.GeminiID} to SQL in {retryCount} retries.", e);

                                _logger.LogWarning("Could not copy object {SrcEntityGeminiID} to SQL. Retry #{RetryCount}/{MaxRetryCount} in {Wait}...", srcEntity.GeminiID, ++retryCount, maxRetryCount, wait);

                                // This repeats the cleanup done after a successful copy, so the
                                // next attempt starts with an unlinked local cache and fixups off.
                                tgt.BaseContext.LocalCache.UnlinkAll();
                                tgt.DisableFixups();
                                Thread.Sleep(wait);
                            }
                        } while (dstEntity == null);

                        // The copy is stored under the source's Gemini ID so the relation pass can
                        // map old IDs to the new entity.
                        oldToNew[srcEntity.GeminiID] = dstEntity;

                        // A role whose source RoleId is 0 gets the source entity's own ID as its
                        // RoleId. For example, a role with ID 42 and RoleId 0 ends with RoleId 42
                        // in the target. This change is written with its own UpdateEntity call.
                        if (dstEntity.Schema == Role.ClassSchema
                            && 0 == (long) Role.MemberSchema.RoleId.GetData(srcEntity))
                        {
                            Role.MemberSchema.RoleId.SetData(dstEntity, SellenorDBEntity.MemberSchema.ID.GetData(srcEntity));
                            tgt.EnableFixups();
                            tgt.UpdateEntity(dstEntity);
                            tgt.BaseContext.LocalCache.UnlinkAll();
                            tgt.DisableFixups();
                        }

                        ++count;
                    });

                _logger.LogInformation("Successfully transferred {Count} object(s).", count);

                long relationResets = 0;
                long objectsUpdated = 0;
                
                // Update sql ids pointing to old sql ids, objects with relations have now get SQL ids
                foreach (KeyValuePair<string, SellenorDBEntity> kv in oldToNew)
                {
                    SellenorDBEntity dstEntity = kv.Value;
                    
                    foreach (SellenorRFLSchemaElement relation in
                        dstEntity.Schema.RelationElements.Where(rel => !rel.IsPureRelation()))
                    {
                        // Target SQL ID of related object
                        long relationOldSqlId = (long) relation.GetData(dstEntity);
                        // A value of 0 means there is no related object, so nothing is remapped
                        // and nothing is counted.
                        if (relationOldSqlId == 0)
                            continue;

                        // Identify the target object (using old ID)
                        string identifier = relation.RelatedSchema.CreateGeminiId(relationOldSqlId);
                        // If the target was not among the copied entities, TryGetValue leaves
                        // relationNewEntity as null. SetData below then clears the relation, and
                        // it is still counted in relationResets.
                        if (!oldToNew.TryGetValue(identifier, out SellenorDBEntity relationNewEntity))
                        {
                            _logger.LogError("[{TargetGeminiId}] Could not find target object '{SourceGeminiId}' for relation '{RelationName}'. Unsetting relation!", dstEntity.GeminiID, identifier, relation.Name);
                        }
                        
                        // Update relation to reference the new object
                        relation.SetData(dstEntity, relationNewEntity);
                        
                        ++relationResets;
                    }

                    // Update the destination sql database
                    tgt.EnableFixups();
                    tgt.UpdateEntity(dstEntity);
                    tgt.BaseContext.LocalCache.UnlinkAll();
                    tgt.DisableFixups();
                    ++objectsUpdated;
                }
                
                _logger.LogInformation("Successfully reset {RelationResets} relation(s) in {ObjectsUpdated} object(s).", relationResets, objectsUpdated);
                
                // Maps each old Gemini ID to its new one so that changelog entries keep pointing
                // at the same objects.
                Dictionary<string, string> gIdTranslation = oldToNew.ToDictionary(kv => kv.Key, kv => kv.Value.GeminiID);
                _changeLogService.ResetGeminiIds(gIdTranslation, token);
                
                _logger.LogInformation("Successfully reset changelog Gemini IDs.");

                return count;
            }
            finally
            {
                // The elapsed Stopwatch ticks are scaled by MethodTimerHelper.TimestampToTicks
                // into TimeSpan ticks. The result is logged in whole milliseconds against this
                // method's MethodInfo, found by reflection, and this also happens when an
                // exception leaves the method.
                long end = Stopwatch.GetTimestamp();
                long elapsed = end - start;
                TimeSpan ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * elapsed));
                MethodTimeLogger.Log(typeof(UpdateStructural).GetMethod("CopyAllSchemata", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(ITokenRepresentation), typeof(SellenorDBContext), typeof(SellenorDBContext), typeof(IEnumerable<SellenorRFLSchema>) }, null)!, (long)ts.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Used as a rollback after a failed transfer. Rows are deleted from each schema with the
        /// empty selector. A failure on one table is logged and the loop moves on to the rest, and
        /// a single exception is thrown only after all tables have been tried.
        /// </summary>
        private void Clear(SellenorDBContext ctx, IEnumerable<SellenorRFLSchema> schemataToRemove)
        {
            long start = Stopwatch.GetTimestamp();
            try
            {
                bool success = true;
                SellenorDBDatabase ctxDb = ctx.Database;
                foreach (SellenorRFLSchema schema in schemataToRemove)
                {
                    try
                    {
                        _ = ctxDb.Delete(schema, SellenorDBSelector.EmptyDBSelector);
                    }
                    catch (Exception e)
                    {
                        _logger.LogCritical(e, "Error when cleaning up table {TabelName}", schema.TableName.Value);
                        success = false;
                    }
                }

                if (!success)
                    throw new Exception("Cleaning up on error failed. See message before.");
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long elapsed = end - start;
                TimeSpan ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * elapsed));
                MethodTimeLogger.Log(typeof(UpdateStructural).GetMethod("Clear", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(SellenorDBContext), typeof(IEnumerable<SellenorRFLSchema>) }, null)!, (long)ts.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Returns true only when data was copied and the XML source was backed up and deleted. It
        /// returns false when the target already has data for neededSchemata, when the copy left no
        /// changed entities, or when an error is caught, in which case the target tables are
        /// cleared. An exception from the TransactionDB constructor is outside the inner try and
        /// reaches the caller.
        /// </summary>
        public bool TransferDataFromXmlToSql(string name, IEnumerable<SellenorRFLSchema> neededSchemata,
            DatabaseConnection connection, ITokenRepresentation token, string postfix, Action<SellenorRFLSchemaSet> RegisterSchema_Func)
        {
            long start = Stopwatch.GetTimestamp();
            try
            {
                TransactionDB targetDb = new TransactionDB(
                    name + " (tgt)",
                    connection,
                    token.Identifier,
                    postfix,
                    new RegistrationMethods
                    {
                        RegisterSchema = RegisterSchema_Func
                    },
                    _configurationWebClient.ReadOnly,
                    false);

                try
                {
                    // Existing target data means the move has already happened, so the source is
                    // not opened at all.
                    if (targetDb.IsDataAvailable(neededSchemata))
                        return false;

                    // Unlike the target, the source is opened with allowMissing and keepLock both
                    // true and with a class-ID manager provider.
                    TransactionDBConfigData sourceDataManager = CreateTransactionDbConfigData(name + " (src)",
                        connection,
                        true,
                        token.Identifier,
                        postfix,
                        true,
                        new RegistrationMethods
                        {
                            RegisterSchema = RegisterSchema_Func,
                            GetClassIdManagerProvider = ctx => new SellenorDBIdManagerClassID.Provider(ctx)
                        },
                        _configurationWebClient.ReadOnly,
                        _requestCache);

                    try
                    {
                        targetDb.Start(null);

                        SellenorDBContext sourceDbContext = sourceDataManager.Context;
                        CopyAllSchemata(token, sourceDbContext, targetDb.Context, neededSchemata);

                        // If the target context has no changed entities, Execute, Backup and
                        // Delete are all skipped and the method ends with false.
                        if (targetDb.Context.HasChangedEntities())
                        {
                            targetDb.Execute();

                            // Forcefully delete source after the transaction finished (preventing issues with
                            // deleting stuff in a try-with-resources statement. Backup to ZIP is fine.
                            sourceDataManager.Backup();
                            // Backup runs before Delete so the XML source is saved before it is
                            // removed. The message returned through the out parameter is
                            // discarded.
                            sourceDataManager.Delete(out string _);

                            return true;
                        }
                    }
                    finally
                    {
                        // Runs on every path, including the return true above. The
                        // null-conditional also covers the case where
                        // CreateTransactionDbConfigData threw before assigning the variable.
                        sourceDataManager?.Dispose();
                    }
                }
                catch (Exception exception)
                {
                    _logger.LogCritical(exception, "[{Name}] Could not transfer configuration from XML to SQL", name);

                    try
                    {
                        // Rolls back partly copied target tables. A failure here is only logged,
                        // together with the table names that must then be emptied by hand.
                        Clear(targetDb.Context, neededSchemata);
                    }
                    catch (Exception e)
                    {
                        _logger.LogCritical(e, "[{Name}] Cleanup on target configuration failed. Must remove content of SQL tables ({Tables}) manually", name, string.Join(", ", neededSchemata.Select(s => s.TableName)));
                    }
                }
                finally
                {
                    targetDb.Dispose();
                }

                return false;
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long elapsed = end - start;
                TimeSpan ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * elapsed));
                MethodTimeLogger.Log(typeof(UpdateStructural).GetMethod("TransferDataFromXmlToSql", new[] { typeof(string), typeof(IEnumerable<SellenorRFLSchema>), typeof(DatabaseConnection), typeof(ITokenRepresentation), typeof(string), typeof(Action<SellenorRFLSchemaSet>) })!, (long)ts.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Builds the source-side manager: a tenant ConfigData for the connection, a cache key made
        /// of tenantId and postfix, an EntityProcessorDatabaseConfig around both, and a
        /// TransactionDBConfigData around that processor.
        /// </summary>
        private TransactionDBConfigData CreateTransactionDbConfigData(string displayname, DatabaseConnection connection, bool allowMissing, string tenantId, string postfix, bool keepLock, RegistrationMethods func, bool isReadOnly, ICurrentRequestCache requestCache)
        {
            ConfigData.ConfigData cd = ConfigData.ConfigData.CreateForTenant(connection, displayname, tenantId, postfix);
            ConfigCacheKey key = new ConfigCacheKey(tenantId, postfix);
            EntityProcessorDatabaseConfig processor = new EntityProcessorDatabaseConfig(_processorLogger, cd, allowMissing, key, func, requestCache);
            return new TransactionDBConfigData(keepLock, isReadOnly, processor);
        }

        /// <summary>
        /// Moves a tenant's security context (the UpdateConstants.TableSchemasOac tables) from XML
        /// column storage to SQL. Any token type other than Tenant returns false at once. With
        /// checkOnly set, the method only reports whether a transfer is needed. Otherwise it
        /// returns true after a copy, and false when SQL data already exists, when no XML source
        /// exists, or when an error is caught.
        /// </summary>
        public bool TransferSecCtxFromXmlToSql(ILogger logger, Root.TokenType tokenType, string tenantId,
            DatabaseConnection connection, string allAccessPassword, bool checkOnly)
        {
            long start = Stopwatch.GetTimestamp();
            try
            {
                if (tokenType != Root.TokenType.Tenant)
                    return false;

                SellenorRFLSchema[] neededSchemata = UpdateConstants.TableSchemasOac;

                SecurityContextToSqlSerializer targetData = null;
                SecurityContextToXmlColumnSerializer sourceData = null;
                try
                {
                    targetData = new SecurityContextToSqlSerializer(connection, null, false,
                        tenantId, allAccessPassword, false);

                    try
                    {
                        if (checkOnly)
                        {
                            // In check mode the result is true exactly when no SQL security
                            // context exists yet.
                            return !targetData.Exists();
                        }

                        if (targetData.Exists())
                            return false;
                    }
                    catch (SellenorDBException e)
                    {
                        // A lookup failure is treated as a missing SQL context. In check mode this
                        // reports that a transfer is needed; otherwise the transfer continues.
                        _logger.LogWarning(e, "Security context was not found in database");
                        if (checkOnly)
                            return true;
                        
                    }

                    sourceData = new SecurityContextToXmlColumnSerializer(logger, connection, null,
                        false, allAccessPassword, tenantId);

                    // With no XML source there is nothing to move, and the target is left as it
                    // is.
                    if (!sourceData.Exists())
                        return false;

                    SellenorDBContext sourceDbContext = sourceData.Load(null);

                    SellenorDBContext targetDbContext = targetData.GetContextToCopyTo();
                    // A TokenRepresentationByTenant is built from tenantId so the changelog Gemini
                    // IDs are reset for this tenant.
                    CopyAllSchemata(new TokenRepresentationByTenant(tenantId), sourceDbContext, targetDbContext, neededSchemata);
                    // Entities are copied into the context from GetContextToCopyTo and written by
                    // UpdateChangedEntities. The XML source is reset only after that write.
                    targetDbContext.UpdateChangedEntities();
                    sourceData.Reset(null);

                    return true;
                }
                catch (Exception exception)
                {
                    _logger.LogCritical(exception, "[{TenantId}] Could not transfer security context from XML to SQL", tenantId);

                    try
                    {
                        Clear(targetData.GetContextToCopyTo(), neededSchemata);
                    }
                    catch (Exception e)
                    {
                        _logger.LogCritical(e, "[{TenantId}] Cleanup on target configuration failed. Must remove content of SQL tables ({Tables}) manually", tenantId, string.Join(", ", neededSchemata.Select(s => s.TableName)));
                    }
                }
                finally
                {
                    // Both serializers are cleaned up on every path, and either one can still be
                    // null if an earlier step threw.
                    targetData?.Cleanup();
                    sourceData?.Cleanup();
                }

                return false;
            }
            finally
            {
                long end = Stopwatch.GetTimestamp();
                long elapsed = end - start;
                TimeSpan ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * elapsed));
                MethodTimeLogger.Log(typeof(UpdateStructural).GetMethod("TransferSecCtxFromXmlToSql", new[] { typeof(ILogger), typeof(Root.TokenType), typeof(string), typeof(DatabaseConnection), typeof(string), typeof(bool) })!, (long)ts.TotalMilliseconds);
            }
        }
    }
}
