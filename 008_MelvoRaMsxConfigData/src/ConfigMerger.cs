using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.ConfigData
{
    /// <summary>
    ///     Merger class to remove master objects from the tenant configuration and merge them in from a new version.
    ///     <p />
    ///     This class can remove all entities of the master configuration from a tenant configuration and afterwards merge
    ///     the master configuration into the tenant configuration,
    ///     by checking for already (previously removed from tenant config) or non existing objects (that wasn't removed) and
    ///     moving over data.
    ///     <p />
    ///     Entities in the tenant configuration are identified by <see cref="SellenorDBEntity.MasterID" />.
    ///     Master configurations must always be enumerated by the same id generator so entities keep their IDs.
    ///     Therefore a new <see cref="ISellenorDBIdManager" /> will be added to the tenant context.
    ///     <p />
    ///     <b>It is very important to always update the entire configuration of a tenant instance without modifying any tenant
    ///     configuration objects in between,
    ///     because every time an entity is modified, its variable part will no longer have the default value,
    ///     thus will not be detected as an unchanged entity by <see cref="SellenorDBContext.HasChangedEntities" /> and, even worse,
    ///     won't be replaced by an updated object from the master configuration
    ///     unless property <see cref="SellenorDBEntity.ChangeOnlyIfValueChanged" /> is enabled in every such tenant entity.</b>
    ///     <p />
    ///     It is also possible to store the master configuration in an own database instance (in a seperate context), if needed
    ///     during merge process.
    /// </summary>
    public class ConfigMerger
    {
        readonly string _masterDisplayName;
        readonly string _masterIdentifier;
        readonly Options _options;
        Dictionary<string, List<Relations>> _relations = new Dictionary<string, List<Relations>>();
        HashSet<string> _referencedEntities = new HashSet<string>();
        SellenorDBEntity _removalCandidate;

        /// <summary>
        ///     Merger options.
        /// </summary>
        public class Options
        {
            /// <summary>
            ///     An entity defined (with its relations) in master config, whose data changes, will be ignored during merge if it
            ///     matches this filter.
            ///     Currently this simply means that the entity will not be transfered to the tenant configuration.
            ///     Normally you want to filter the master configuration <see cref="TC.Tool" /> by
            ///     <c>Filter.F(TenantClasses.Tool.MemberSchema.IsToolActive, false)</c>,
            ///     since we do not want to merge apps that were not yet released.
            ///     These objects might have been released during a previous merge and might already be part of the tenant
            ///     configuration,
            ///     so this class can't remove currently active apps during master removal, because the master config simply won't
            ///     tell about them.
            /// </summary>
            public Dictionary<SellenorRFLSchema, SellenorDBFilter> IgnoreByFilter { get; } = new Dictionary<SellenorRFLSchema, SellenorDBFilter>();

            /// <summary>
            ///     When using an own database instance for the master configuration,
            ///     all the schemata of the instance will be loaded (if not already cached).
            ///     Set this and/or <see cref="Blacklist" />
            ///     if you want to only consider specific classes and their relations.
            ///     If both <see cref="Whitelist" /> and <see cref="Blacklist" /> are set (not empty)
            ///     <see cref="Whitelist" /> will be taken.
            /// </summary>
            public List<SellenorRFLSchema> Whitelist { get; } = new List<SellenorRFLSchema>();

            /// <summary>
            ///     When using an own database instance for the master configuration,
            ///     all the schemata of the instance will be loaded (if not already cached).
            ///     Set this and/or <see cref="Whitelist" /> if you want to only consider specific classes and their relations.
            ///     If both <see cref="Whitelist" /> and <see cref="Blacklist" /> are set (not empty)
            ///     <see cref="Whitelist" /> will be taken.
            /// </summary>
            public List<SellenorRFLSchema> Blacklist { get; } = new List<SellenorRFLSchema>();

            /// <summary>
            ///     Having relations to entities that are not defined in the master config does not prevent entities from being
            ///     removed.
            ///     These relations won't be considered during master removal.
            ///     Consider using value <c>null</c> with a schema for ignoring all of its existing relations.
            /// </summary>
            public Dictionary<SellenorRFLSchema, IEnumerable<SellenorRFLSchemaElement>> IgnorableRelations { get; } =
                new Dictionary<SellenorRFLSchema, IEnumerable<SellenorRFLSchemaElement>>();

            /// <summary>
            ///     All other relations (besides <see cref="IgnorableRelations" />) will prevent entities from being removed!
            ///     Consider using value <c>null</c> with a schema for ignoring all of its existing relations.
            /// </summary>
            public Dictionary<SellenorRFLSchema, IEnumerable<SellenorRFLSchemaElement>> BlockingRelations { get; } =
                new Dictionary<SellenorRFLSchema, IEnumerable<SellenorRFLSchemaElement>>();

            /// <summary>
            ///     These entities will not be fully removed when removing a master configuration, because they were created by
            ///     users rather than by the maintainers of the master configuration,
            ///     therefore they do not exist in the master config, but they will be removed if they refer entities to be removed!
            /// </summary>
            public Dictionary<SellenorRFLSchema, SellenorDBFilter> AlwaysExisting { get; } = new Dictionary<SellenorRFLSchema, SellenorDBFilter>();

            /// <summary>
            ///     When merging a master config into a tenant config (not creating a new one), relations in tenant entities will be
            ///     mapped by the corresponding entities' <see cref="SellenorDBEntity.MasterID" />.
            ///     Otherwise schemata will be ignored, except filtered schemata.
            /// </summary>
            public Dictionary<SellenorRFLSchema, SellenorDBFilter> MapByMasterId { get; } = new Dictionary<SellenorRFLSchema, SellenorDBFilter>();

            /// <summary>
            ///     If reporting entities that prevent entities from being removed, configures number of entities to show for
            ///     multirelations.
            ///     A value of 0 for deactivating may be helpful for big configurations.
            ///     "3" by default.
            /// </summary>
            public int MaxRelatedEntitiesInLog { get; set; } = 3;

            /// <summary>
            ///     <c>true</c> by default.
            /// </summary>
            public bool DetachDatabase { get; set; } = true;
        }

        /// <summary>
        ///     Result of a merge.
        /// </summary>
        public class Result
        {
            public Result(SellenorDBContext ctx)
            {
                Context = ctx;
            }

            /// <summary>
            ///     <c>true</c> if merging is successful, <c>false</c> otherwise.
            /// </summary>
            public bool Success => Context != null;

            /// <summary>
            ///     The merged context.
            /// </summary>
            public SellenorDBContext Context { get; private set; }

            /// <summary>
            ///     The error text in case of failure.
            /// </summary>
            public string ErrorText { get; private set; }

            /// <summary>
            ///     <c>true</c> if merge changed the context or <c>false</c> if not (or if failure).
            /// </summary>
            public bool Changed => Success && Context.HasChangedEntities();

            public long ChangedObjects { get; private set; }
            public long AddedObjects { get; private set; }
            public long RemovedObjects { get; private set; }
            public long RemovedReferences { get; private set; }
            public long ResetReferences { get; private set; }
            public long InvalidReferences { get; private set; }

            /// <summary>
            ///     increment the instancecounter changedObjects by 1
            /// </summary>
            public void IncrementChangedObjects() => ChangedObjects++;

            /// <summary>
            ///     increment the instancecounter addedObjects by 1
            /// </summary>
            public void IncrementAddedObjects() => AddedObjects++;

            /// <summary>
            ///     increment the instancecounter removedObjects by 1
            /// </summary>
            public void IncrementRemovedObjects() => RemovedObjects++;

            /// <summary>
            ///     increment the instancecounter removedReferences by 1
            /// </summary>
            public void IncrementRemovedReferences() => RemovedReferences++;

            /// <summary>
            ///     increment the instancecounter resetReferences by 1
            /// </summary>
            public void IncrementResetReferences() => ResetReferences++;

            /// <summary>
            ///     increment the instancecounter invalidReferences by 1
            /// </summary>
            public void IncrementInvalidReferences() => InvalidReferences++;
        }

        /// <summary>
        ///     Creates a new instance of <see cref="ConfigMerger" />.
        /// </summary>
        /// <param name="displayName">The name visible to users.</param>
        /// <param name="masterIdentifier">An identifier of the master configuration.</param>
        /// <param name="options">Any custom options</param>
        public ConfigMerger(string displayName, string masterIdentifier, Options options = null)
        {
            _masterDisplayName = displayName;
            _masterIdentifier = masterIdentifier;
            _options = options ?? new Options();
        }

        /// <summary>
        ///     Removes all objects of a master configuration from a tenant configuration.
        /// </summary>
        /// <param name="tenantContext">Context of tenant configuration. Must contain all registered schemata from master.</param>
        /// <param name="checkForTenantRefs">
        ///     Entities from the master configuration (and from tenant config as well) might have
        ///     relations (in the same config) to entities defined by used customer (thus not in the master config).
        ///     If <c>true</c> will return error if an entity that is to be removed is directly or indirectly referenced by any
        ///     other entity.
        ///     If <c>false</c> all entities will attempted to be removed.
        /// </param>
        /// <param name="report">A specified report will be filled automatically.</param>
        /// <returns>Success or failure.</returns>
        public Result RemoveMasterObjects(SellenorDBContext tenantContext, bool checkForTenantRefs, IReport report)
        {
            // Every schema is cached before anything is loaded; Merge sets LoadCachedOnly
            // afterwards, so anything outside the cache would not be seen.
            tenantContext.CacheAllSchemata(_options.DetachDatabase);
            // Starts with an empty relation list. DoesAlwaysExist, called through CanRemove, fills
            // it with references from tenant-created entities (MasterID 0). Merge later reads it
            // to attach those entities to the replacement master objects, so run Merge on the same
            // instance after this removal.
            _relations = new Dictionary<string, List<Relations>>();
            _referencedEntities = new HashSet<string>();

            var sourceEntities = RememberMasterEntities.LoadAll(tenantContext, report);

            var cntEntitiesRemoved = 0;

            var entitiesPreventedRemoval = new List<string>();

            // Entities that share a MasterID with another entity (InvalidEntities) are removed
            // too, so the old master leaves nothing behind.
            var allEntitiesToRemove = sourceEntities.Entities.Values.Union(sourceEntities.InvalidEntities).ToList();
            // Override entities count as "being removed" even though they are not in the loop.
            // Without them, a reference from an override entity would wrongly block removal of its
            // master entity.
            var ids = allEntitiesToRemove.Union(sourceEntities.OverrideEntities).SelectGeminiIds().ToList();

            foreach (var entToRemove in allEntitiesToRemove)
            {
                // MN tables are link records and are never checked for blocking references. With
                // checkForTenantRefs false, nothing is checked.
                if (!entToRemove.Schema.IsMNTable && checkForTenantRefs && !CanRemove(entToRemove, ids, report))
                {
                    // The check does not stop at the first blocked entity. It collects every
                    // blocked one so the exception lists them all together.
                    var l = $"Entity [ID:{entToRemove.ObjectID}]: {GetDisplayName(entToRemove)}";
                    entitiesPreventedRemoval.Add(l);

                    continue;
                }

                cntEntitiesRemoved++;
                var xx = GetDisplayName(entToRemove);
                // An unsaved entity has no stored row. It is still counted as removed, but nothing
                // is deleted.
                if (!entToRemove.IsUnsaved)
                {
                    // The override entity is deleted together with its master entity. References
                    // on both are cleared first so neither deletion leaves a dangling relation.
                    if (sourceEntities.TryGetOverrideEntity(entToRemove, out var overrideEntity))
                    {
                        ClearReferences(entToRemove);
                        ClearReferences(overrideEntity);
                        tenantContext.DeleteEntity(overrideEntity);
                    }

                    ClearReferences(entToRemove);
                    tenantContext.DeleteEntity(entToRemove);
                }

                report.AddVerbose("Removed " + xx + ".");
            }

            // Throws only after every entity has been processed, so the "Cannot remove" data lists
            // all blocked entities, one per line.
            if (entitiesPreventedRemoval.Count > 0)
            {
                throw new GeminiException(
                    $"{entitiesPreventedRemoval.Count} entit{(1 == entitiesPreventedRemoval.Count ? "y" : "ies")} could not be removed from target configuration.")
                {
                    Data =
                    {
                        ["Cannot remove"] = string.Join("\r\n", entitiesPreventedRemoval)
                    }
                };
            }

            report.Add($"Removed {cntEntitiesRemoved} master entit{(cntEntitiesRemoved != 1 ? "ies" : "y")}.");
            // Removes the master-info ConfigTag so the tenant no longer reports a master version
            // as installed.
            UnregisterMasterConfig(tenantContext);
            return new Result(tenantContext);
        }

        /// <summary>
        ///     Merges the data of a master configuration into a tenant configuration version.
        ///     Matching entities in tenant config are found by <see cref="SellenorDBEntity.MasterID" />.
        ///     Entities with same <see cref="SellenorDBEntity.MasterID" /> will have their data (incl relations) changed/replaced by
        ///     the master values (any changes by tenant probably get lost).
        ///     Missing entities from master config will be added.
        ///     Tenant entities whose masterid is not existing in master configuration and whose type is defined in master config,
        ///     <b>will be removed!</b>
        ///     Currently only MasterID of tenant config are considered!
        /// </summary>
        /// <param name="master">Master configurations, read-only.</param>
        /// <param name="tenantContext">Tenant config. Object contents will be updated within this context.</param>
        /// <param name="report">A specified report will be filled automatically.</param>
        /// <returns>Success or failure.</returns>
        public Result Merge(SellenorDBContext master, SellenorDBContext tenantContext, IReport report)
        {
            // Fixes ID generation for the tenant context so master entities keep stable IDs across
            // merges, as the class summary requires.
            tenantContext.IdManagerProvider = new SellenorDBIdManagerClassID.Provider(tenantContext);
            tenantContext.CacheAllSchemata(_options.DetachDatabase);
            master.CacheAllSchemata(_options.DetachDatabase);

            // Both contexts read only from the caches filled above. Schemata outside the cache are
            // invisible from here on.
            tenantContext.LoadCachedOnly = true;
            master.LoadCachedOnly = true;

            // Indexes the tenant's current master entities by schema base and MasterID. Every one
            // matched below is taken out of this index; whatever is left at the end is removed.
            var masterEntities = RememberMasterEntities.LoadAll(tenantContext, report);

            // Sorted map: non-MN entities come before MN entities, then ordinal by GeminiID. Plain
            // entities therefore get their references repaired before the link records that point
            // at them, and the order is the same on every run.
            var mapSrcToDest = new SortedDictionary<SellenorDBEntity, SellenorDBEntity>(new SortMasterTenantMap());
            var mapCreateGeminiIdToTenantEntity = new Dictionary<string, SellenorDBEntity>();
            var res = new Result(tenantContext);
            // The schema class itself is never merged as data.
            foreach (var schema in SchemataToConsider(master.SchemaSet, report).Where(s => s.ClassKey != TC.ClassIDs.ClassSchema.ClassKey))
            {
                var udef = GetFilter(schema);
                foreach (var src in master.LoadEntitiesBySchema(schema, false))
                {
                    // Filtered master entities are never copied. Any reference to them from other
                    // master entities then counts as invalid at the relation check below.
                    if (udef != null && udef.Match(src))
                    {
                        report.AddVerbose($"Ignoring {schema.ClassName} entity " + GetDisplayName(src));
                        continue;
                    }

                    // The tenant's MasterID holds the master's ObjectID (see where new entities
                    // are added), so both sides use the same key, with the schema base type ahead
                    // of the id.
                    var masterMapKey = RememberMasterEntities.CreateKeyForMasterId(src.Schema, src.ObjectID);
                    masterEntities.Entities.TryGetValue(masterMapKey, out var tenantEnt);
                    SellenorDBEntity dest;
                    if (tenantEnt != null)
                    {
                        var selection = src.Schema.PropertyElements;
                        // Outside MN tables the priority element is not copied, so the tenant
                        // keeps its own ordering.
                        if (!(src is SellenorDBEntityMN) && src.Schema.PrioElement != null)
                            selection = selection.Where(se => se != src.Schema.PrioElement);
                        // KeepValueIfUnchanged makes IsChanged true only when a copied value
                        // really differs, so the "changed" count reflects real changes. The tenant keeps
                        // its MasterID link (flag 8) besides the default exclusions (7).
                        using (new SellenorDBEntity.KeepValueIfUnchanged(tenantEnt))
                            SellenorReflection.CopyData(tenantEnt, src, selection, NUM.PRP_EXCLUDE_DEFAULT | NUM.PRP_MASTER);
                        // A matched entity is no longer a removal candidate.
                        masterEntities.Entities.Remove(masterMapKey);

                        dest = tenantEnt;
                        if (tenantEnt.IsChanged)
                        {
                            res.IncrementChangedObjects();
                            report.AddVerbose("Replaced data of " + GetDisplayName(dest) + " with " + GetDisplayName(src) + " from master config.");
                        }
                    }
                    else
                    {
                        dest = Contexts.CopyToContext(tenantContext, src);
                        // New entities get ChangeOnlyIfValueChanged. Later merges can then still
                        // detect and replace them, even if a save writes equal values.
                        dest.ChangeOnlyIfValueChanged = true;
                        // Links the new tenant entity to its master source. The next merge uses
                        // this link to find it.
                        dest.MasterID = src.ObjectID;
                        // Keeps the master's modification date instead of the time of copying.
                        SellenorDBEntity.MemberSchema.LastModDate.SetData(dest, src.LastModDate);
                        res.IncrementAddedObjects();
                        report.AddVerbose("Added " + GetDisplayName(dest) + " from " + GetDisplayName(src) + " from master config.");
                    }

                    mapSrcToDest[src] = dest;

                    var byMaster = CreateKeyForRelationTargetMap(src.Schema, src.ObjectID);
                    // Indexed by master ObjectID and schema base, so the relation ids found in
                    // master data can be turned into tenant entities below.
                    mapCreateGeminiIdToTenantEntity[byMaster] = dest;
                }
            }

            foreach (var masterEnt in mapSrcToDest)
            {
                // Check relations of entities
                var masterSourceEnt = masterEnt.Key;
                var tenantDestEnt = masterEnt.Value;
                // Only relation elements that store an id column are handled here. Pure relations
                // follow from the opposite side.
                foreach (var se in masterSourceEnt.Schema.RelationElements.Where(se => !se.IsPureRelationSE))
                {
                    // refOldID is the id in the master, and refTenID is the id currently stored in
                    // the tenant copy. Copying data keeps the master's raw ids, so these must be
                    // remapped.
                    se.GetData(masterSourceEnt, out long refOldID);
                    se.GetData(tenantDestEnt, out long refTenID);
                    if (refOldID == 0)
                    {
                        // An empty master reference empties the tenant reference too. It is
                        // counted only when the tenant held a value.
                        if (refTenID == 0) continue;
                        se.SetData(tenantDestEnt, 0);
                        res.IncrementRemovedReferences();
                        report.AddVerbose($"Removed reference '{se.ColumnName}' in {GetDisplayName(tenantDestEnt)}.");
                        continue;
                    }

                    var srcKey = CreateKeyForRelationTargetMap(se.RelatedSchema, refOldID);
                    // The target was not merged: it was ignored by a filter, its schema was not
                    // considered, or it does not exist in the master. This is counted as invalid
                    // even when the tenant side is already empty.
                    if (!mapCreateGeminiIdToTenantEntity.ContainsKey(srcKey))
                    {
                        res.IncrementInvalidReferences();
                        if (refTenID == 0)
                        {
                            report.Add($"WARN: Ignoring invalid reference '{se.ColumnName}' in master object {GetDisplayName(masterSourceEnt)}.");
                            continue;
                        }

                        report.Add(
                            $"WARN: Ignoring invalid reference '{se.ColumnName}' in master object {GetDisplayName(masterSourceEnt)}. Removing reference in {GetDisplayName(tenantDestEnt)}.");
                        se.SetData(tenantDestEnt, 0);
                        continue;
                    }

                    var oldTargetEntity = mapCreateGeminiIdToTenantEntity[srcKey];
                    // Already points at the right tenant entity, so it is left unchanged and not
                    // counted.
                    if (oldTargetEntity.ObjectID == refTenID) continue;

                    se.SetData(tenantDestEnt, oldTargetEntity);
                    res.IncrementResetReferences();
                    report.AddVerbose($"Reset reference '{se.ColumnName}' in {GetDisplayName(tenantDestEnt)} to {GetDisplayName(oldTargetEntity)}.");
                }
            }

            // Establish missing relations of entities
            var failedRelationEntities = new List<string>();
            // Re-attaches tenant-created entities (MasterID 0) that referenced removed master
            // objects, as recorded by AddReferences during an earlier removal.
            foreach (var toRelate in _relations.Values)
            foreach (var rel in toRelate)
            {
                // The replacement is the newly merged entity with the same MasterID in the same
                // schema. If it is missing, the entity is reported and the merge fails after this
                // loop.
                var related = tenantContext.LoadEntityBySELong(rel.Schema, SellenorDBEntity.MemberSchema.MasterID, rel.MasterId);
                if (related == null)
                {
                    report.Add($"ERROR: Could not replace {rel.DisplayName} by object in new master configuration.");
                    var l = $"Entity: {rel.DisplayName}";
                    failedRelationEntities.Add(l);
                    continue;
                }

                foreach (var vgl in rel.References)
                {
                    var l = vgl.Entities;
                    if (!l.Any()) continue;

                    var se = vgl.SE;
                    // A single relation takes only the first remembered entity.
                    if (se.IsSingleRelation)
                    {
                        se.SetData(related, l.First());

                        res.IncrementResetReferences();
                        report.AddVerbose($"Reset reference '{se.OppositeRelation.ColumnName}' in {GetDisplayName(l.First())} to {GetDisplayName(related)}.");
                        continue;
                    }


                    // Multi relations are extended rather than replaced, so relations the new
                    // master entity already has are kept.
                    se.GetData(related, out SellenorDBEntityCollection col);
                    col.AddRange(l);

                    se.SetData(related, col);

                    foreach (var ent2 in l)
                    {
                        res.IncrementResetReferences();
                        report.AddVerbose($"Reset reference '{se.OppositeRelation.ColumnName}' in {GetDisplayName(ent2)} to {GetDisplayName(related)}.");
                    }
                }
            }

            // Fails before the removal step, so objects with unresolved references are never
            // deleted.
            if (failedRelationEntities.Any())
            {
                throw new GeminiException(
                    $"{failedRelationEntities.Count} entit{(1 == failedRelationEntities.Count ? "y" : "ies")} could not be replaced by object in new master configuration.")
                {
                    Data =
                    {
                        ["Cannot replace"] = string.Join("\r\n", failedRelationEntities)
                    }
                };
            }

            var entitiesPreventedRemoval = new List<string>();

            // These are the tenant master entities that had no counterpart in the new master, and
            // they are removed here. Unlike RemoveMasterObjects, this check cannot be turned off.
            var allEntitiesToRemove = masterEntities.Entities.Values.ToList();
            var ids = allEntitiesToRemove.Union(masterEntities.OverrideEntities).SelectGeminiIds().ToList();

            foreach (var entToRemove in allEntitiesToRemove)
            {
                // MN link records are deleted without a reference check.
                if (!entToRemove.Schema.IsMNTable)
                    if (!CanRemove(entToRemove, ids, report))
                    {
                        var l = $"Entity [ID:{entToRemove.ObjectID}]: {GetDisplayName(entToRemove)}";
                        entitiesPreventedRemoval.Add(l);

                        continue;
                    }

                var xx = GetDisplayName(entToRemove);


                if (masterEntities.TryGetOverrideEntity(entToRemove, out var overrideEntity))
                {
                    ClearReferences(entToRemove);
                    ClearReferences(overrideEntity);
                    tenantContext.DeleteEntity(overrideEntity);
                }

                ClearReferences(entToRemove);
                tenantContext.DeleteEntity(entToRemove);

                res.IncrementRemovedObjects();
                report.AddVerbose("Removed " + xx + ".");
            }

            if (entitiesPreventedRemoval.Any())
            {
                throw new GeminiException(
                    $"{entitiesPreventedRemoval.Count} entit{(1 == entitiesPreventedRemoval.Count ? "y" : "ies")} could not be removed from target configuration.")
                {
                    Data =
                    {
                        ["Cannot remove"] = string.Join("\r\n", entitiesPreventedRemoval)
                    }
                };
            }

            report.Add($"Added {res.AddedObjects} object(s)");
            report.Add($"Changed {res.ChangedObjects} object(s)");
            report.Add($"Removed {res.RemovedObjects} object(s)");
            report.Add($"Changed {res.ResetReferences} reference(s)");
            report.Add($"Removed {res.RemovedReferences} reference(s)");
            report.Add($"Ignored {res.InvalidReferences} invalid reference(s)");
            // Records the installed master version only after every step succeeded; any failure
            // has already thrown.
            RegisterMasterConfigInternal(tenantContext, _masterDisplayName, _masterIdentifier);
            return res;
        }

        /// <summary>
        ///     Gets the currently registered master configuration identifier. If it equals <see cref="_masterIdentifier" /> there
        ///     is nothing to do.
        /// </summary>
        /// <param name="ctx">Context to get master configuration data from.</param>
        /// <returns>The master config identifier or <c>null</c> if none.</returns>
        public static string GetMasterConfigIdentifier(SellenorDBContext ctx)
        {
            // Only the first master-info tag is read. RegisterMasterConfigInternal deletes any
            // extra ones.
            ctx.LoadEntities<TC.ConfigTag>(out var coll, MasterConfigIdentifierSelector);
            if (coll.Count == 0)
            {
                return null;
            }

            return coll[0].DataStr1;
        }

        /// <summary>
        ///     Gets the currently registered master configuration display name.
        /// </summary>
        /// <param name="ctx">The context to fetch from.</param>
        /// <returns>The display name or <c>null</c> if none.</returns>
        public static string GetMasterConfigDisplayName(SellenorDBContext ctx)
        {
            ctx.LoadEntities<TC.ConfigTag>(out var coll, MasterConfigIdentifierSelector);
            if (coll.Count == 0)
            {
                return null;
            }

            return coll[0].DataStr2;
        }

        /// <summary>
        ///     Registers this master configuration including a new identifier to a context.
        ///     This method is automatically called after merging, so there should be no need to call it on your own.
        /// </summary>
        /// <param name="ctx">Context whose master configuration will be changed.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="identifier">The (unique) identifier of the master configuration version.</param>
        public static void RegisterMasterConfig(SellenorDBContext ctx, string displayName, string identifier)
        {
            RegisterMasterConfigInternal(ctx, displayName, identifier);
        }

        /// <summary>
        /// Selects ConfigTags whose KeyID is the master-info key. A new selector is built on every
        /// access.
        /// </summary>
        static SellenorDBSelector MasterConfigIdentifierSelector
        {
            get
            {
                var selector = new SellenorDBSelector(true);
                selector.AddNode(SellenorDBFilter.F(TC.ConfigTag.MemberSchema.KeyID, TC.Root.ConfigTagKey.MasterConfigId));
                return selector;
            }
        }

        static void RegisterMasterConfigInternal(SellenorDBContext ctx, string displayName, string identifier)
        {
            ctx.LoadEntities<TC.ConfigTag>(out var coll, MasterConfigIdentifierSelector);

            TC.ConfigTag masterConfigTag;

            if (coll.Count == 0)
            {
                masterConfigTag = Contexts.CreateInstance<TC.ConfigTag>(ctx);
                masterConfigTag.KeyID = (long) TC.Root.ConfigTagKey.MasterConfigId;
            }
            else
            {
                masterConfigTag = coll[0];
                // Duplicate master-info tags are deleted so exactly one stays.
                if (coll.Count > 1)
                    for (var i = 1; i < coll.Count; i++)
                        ctx.DeleteEntity(coll[i]);
            }

            // Unchanged identifier and display name leave the tag unmodified, so registering the
            // same version again does not mark the context changed.
            using (new SellenorDBEntity.KeepValueIfUnchanged(masterConfigTag))
            {
                masterConfigTag.DataStr1 = identifier;
                masterConfigTag.DataStr2 = displayName;
            }

            ctx.UpdateEntity(masterConfigTag);
        }

        static void UnregisterMasterConfig(SellenorDBContext ctx)
        {
            ctx.LoadEntities<TC.ConfigTag>(out var coll, MasterConfigIdentifierSelector);
            foreach (var entity in coll)
                ctx.DeleteEntity(entity);
        }

        static string GetDisplayName(SellenorDBEntity ent)
        {
            var ty = ent.GetType();

            foreach (var name in new[] {"DisplayName", "Name"})
            {
                var pi = ty.GetProperty(name);
                if (pi == null) continue;

                var displayName = (string) pi.GetValue(ent);
                if (string.IsNullOrEmpty(displayName)) continue;

                // Example: Name "Invoice", GeminiID G, MasterID 42 gives "'Invoice' (G) [Master
                // ID: 42]". Without a non-empty DisplayName or Name property, only the GeminiID is
                // returned.
                return "'" + displayName + "' (" + ent.GeminiID + ")" + (ent.MasterID != 0 ? $" [Master ID: {ent.MasterID}]" : "");
            }

            return ent.GeminiID;
        }

        bool CanRemove(SellenorDBEntity entity, IReadOnlyCollection<string> entitiesToRemove, IReport report)
        {
            // Entities kept by AlwaysExisting or MapByMasterId never block. MapByMasterId
            // additionally records their tenant references for re-linking in Merge.
            _removalCandidate = entity;
            if (DoesAlwaysExist(entity)) return true;
            _removalCandidate = null;

            var ret = true;
            var gnoredSchemata = GetIgnorableRelations(entity.Schema);
            // With no options set, every relation blocks and none are ignored. A BlockingRelations
            // entry with value null means nothing blocks.
            var mustChek = GetBlockingRelations(entity.Schema).Except(gnoredSchemata);
            foreach (var se in mustChek)
                if (se.IsSingleRelation
                    ? !CanRemoveSingleRelation(entity, entitiesToRemove, report, se)
                    : !CanRemoveMultiRelation(entity, entitiesToRemove, report, se))
                    ret = false;

            return ret;
        }

        bool CanRemoveMultiRelation(SellenorDBEntity entity, IReadOnlyCollection<string> entitiesToRemove, IReport report, SellenorRFLSchemaElement se)
        {
            se.GetData(entity, out SellenorDBEntityCollection related);
            // Related entities that are also being removed, or that always exist, do not block.
            var cols = related.Where(e => !entitiesToRemove.Contains(e.GeminiID) && !DoesAlwaysExist(e)).ToList();
            if (cols.Count != 0)
            {
                var l = string.Join(",", cols.Take(_options.MaxRelatedEntitiesInLog).Select(e => GetDisplayName(e)));
                // Example: MaxRelatedEntitiesInLog 3 with 5 blockers lists three names followed by
                // "...". A value of 0 gives only "...".
                if (_options.MaxRelatedEntitiesInLog < cols.Count) l += "...";

                report.Add(
                    $"ERROR: Cannot remove entity {GetDisplayName(entity)} because it is referenced by {cols.Count} entit{(cols.Count == 1 ? "y" : "ies")} via relation {entity.Schema.ClassName}:{se.Name} -> {l}");
                return false;
            }

            return true;
        }

        bool CanRemoveSingleRelation(SellenorDBEntity entity, IReadOnlyCollection<string> entitiesToRemove, IReport report, SellenorRFLSchemaElement se)
        {
            se.GetData(entity, out SellenorDBEntity ent);
            if (ent != null && !entitiesToRemove.Contains(ent.GeminiID) && !DoesAlwaysExist(ent))
            {
                report.Add($"ERROR: Cannot remove entity {GetDisplayName(entity)} because it is referenced by entity {GetDisplayName(ent)} via relation {entity.Schema.ClassName}:{se.Name}");
                return false;
            }

            return true;
        }

        bool DoesAlwaysExist(SellenorDBEntity e)
        {
            // Walks from the entity's schema up through its parents. The nearest schema with an
            // entry decides. At each level MapByMasterId is checked before AlwaysExisting, and a
            // null filter matches every entity.
            for (var c = e.Schema; c != null; c = c.Parent)
            {
                if (_options.MapByMasterId.TryGetValue(c, out var ovr))
                {
                    if (ovr == null)
                    {
                        // Side effect: remembers this entity's references to tenant-created
                        // entities so Merge can move them to the new master object.
                        RecordReferences(e);
                        return true;
                    }

                    var match = ovr.Match(e);
                    if (match) RecordReferences(e);
                    return match;
                }

                if (!_options.AlwaysExisting.TryGetValue(c, out var flt)) continue;

                if (flt == null) return true;
                return flt.Match(e);
            }

            return false;
        }

        void RecordReferences(SellenorDBEntity e)
        {
            // Only the entity being checked for removal is recorded, and only once.
            if (!ReferenceEquals(e, _removalCandidate) || !_referencedEntities.Add(e.GeminiID)) return;
            AddReferences(e);
        }

        static void ClearReferences(SellenorDBEntity e)
        {
            // Relation elements stored as long are reset to 0, and object relations to null.
            foreach (var se in e.Schema.RelationElements)
                if (se.Type == typeof(long))
                    se.SetData(e, 0);
                else
                    se.SetData(e, null);
        }

        void AddReferences(SellenorDBEntity entity)
        {
            var src = entity.Schema;
            var refId = CreateReferenceId(entity);
            foreach (var se in src.RelationElements)
            {
                if (se.IsSingleRelation)
                {
                    AddReferencesSingleRelation(entity, se, refId);
                    continue;
                }

                AddReferencesMultiRelation(entity, se, refId);
            }
        }

        void AddReferencesMultiRelation(SellenorDBEntity entity, SellenorRFLSchemaElement se, string refId)
        {
            se.GetData(entity, out SellenorDBEntityCollection coll);
            // Only tenant-created related entities (MasterID 0) are remembered. Master entities
            // are repaired through the relation mapping in Merge.
            var cols = coll.Where(o => o.MasterID == 0).ToList();
            if (cols.Any())
            {
                if (!_relations.ContainsKey(refId)) _relations[refId] = new List<Relations>();

                _relations[refId].Add(new Relations
                {
                    DisplayName = GetDisplayName(entity),
                    MasterId = entity.MasterID,
                    Schema = entity.Schema,
                    References = new List<Reference>
                    {
                        new Reference
                        {
                            SE = se,
                            Entities = new List<SellenorDBEntity>(cols)
                        }
                    }
                });
            }
        }

        void AddReferencesSingleRelation(SellenorDBEntity entity, SellenorRFLSchemaElement se, string refId)
        {
            se.GetData(entity, out SellenorDBEntity ent);
            if (ent != null && ent.MasterID == 0)
            {
                if (!_relations.ContainsKey(refId)) _relations[refId] = new List<Relations>();

                _relations[refId].Add(new Relations
                {
                    DisplayName = GetDisplayName(entity),
                    MasterId = entity.MasterID,
                    Schema = entity.Schema,
                    References = new List<Reference>
                    {
                        new Reference
                        {
                            SE = se,
                            Entities = new List<SellenorDBEntity>(new[] {ent})
                        }
                    }
                });
            }
        }

        static string CreateReferenceId(SellenorDBEntity e)
        {
            // Example: namespace N, class C, MasterID 7 gives "N#C#7". Several records can share
            // one key.
            return $"{e.Schema.NameSpace}#{e.Schema.ClassName}#{e.MasterID}";
        }

        IEnumerable<SellenorRFLSchemaElement> GetIgnorableRelations(SellenorRFLSchema s)
        {
            var orig = s;
            while (s != null)
            {
                // A null entry means all relation elements of the original schema, not of the
                // parent that holds the entry.
                if (_options.IgnorableRelations.TryGetValue(s, out var blck))
                    return blck ?? orig.RelationElements;
                s = s.Parent;
            }

            return Array.Empty<SellenorRFLSchemaElement>();
        }

        IEnumerable<SellenorRFLSchemaElement> GetBlockingRelations(SellenorRFLSchema s)
        {
            var orig = s;
            while (s != null)
            {
                if (_options.BlockingRelations.TryGetValue(s, out var ign))
                    return ign ?? Array.Empty<SellenorRFLSchemaElement>();
                s = s.Parent;
            }

            return orig.RelationElements;
        }

        SellenorDBFilter GetFilter(SellenorRFLSchema schema)
        {
            // The first entry whose key the schema is, or derives from, is used, in dictionary
            // order. Without a match the result is null, and nothing is ignored.
            return _options.IgnoreByFilter.FirstOrDefault(kv => schema.IsRFLType(kv.Key)).Value;
        }

        IEnumerable<SellenorRFLSchema> SchemataToConsider(SellenorRFLSchemaSet master, IReport rep)
        {
            // A non-empty Whitelist wins, and the Blacklist is then ignored. Whitelisted schemata
            // are used even if they are not in the master schema set.
            if (_options.Whitelist.Count != 0)
            {
                rep.AddVerbose("Using schemata: " + string.Join(", ", _options.Whitelist.Select(s => s.ClassName)));
                return _options.Whitelist;
            }

            if (_options.Blacklist.Count != 0)
            {
                rep.AddVerbose("Ignoring schemata: " + string.Join(", ", _options.Blacklist.Select(s => s.ClassName)));
                return master.Schemata.Except(_options.Blacklist);
            }

            rep.AddVerbose("Using ALL schemata");
            return master.Schemata;
        }

        static string CreateKeyForRelationTargetMap(SellenorRFLSchema schema, long id)
        {
            // Same key format as CreateKeyForMasterId; both are built on the schema base type.
            return schema.Base.CreateGeminiId(id);
        }

        sealed class Reference
        {
            public SellenorRFLSchemaElement SE { get; set; }
            public List<SellenorDBEntity> Entities { get; set; }
        }

        sealed class Relations
        {
            public string DisplayName { get; set; }
            public long MasterId { get; set; }
            public SellenorRFLSchema Schema { get; set; }
            public List<Reference> References { get; set; }
        }

        sealed class RememberMasterEntities : SellenorDBRegistration
        {
            readonly SellenorDBContext _context;
            readonly SellenorDBEntityCollection _invalidEntities = new SellenorDBEntityCollection();
            readonly IReport _report;

            RememberMasterEntities(SellenorDBContext ctx, IReport rep)
            {
                _context = ctx;
                _report = rep;
            }

            /// <summary>
            ///     All entities from the master config for purging.
            /// </summary>
            public IDictionary<string, SellenorDBEntity> Entities { get; } = new Dictionary<string, SellenorDBEntity>();

            IDictionary<string, SellenorDBEntity> OverrideEntitiesOfEntity { get; } = new Dictionary<string, SellenorDBEntity>();

            /// <summary>
            ///     All entities having the same <see cref="SellenorDBEntity.MasterID" /> as others.
            /// </summary>
            public IReadOnlyCollection<SellenorDBEntity> InvalidEntities => _invalidEntities.AsReadOnly();

            /// <summary>
            ///     All the entities' report entities that shall be removed because a relation to these entities is being deleted
            /// </summary>
            public ICollection<SellenorDBEntity> OverrideEntities => OverrideEntitiesOfEntity.Values;

            public bool PeekEntity(SellenorRFLSchema schema, long objectId, out SellenorDBEntity item)
            {
                return _context.PeekEntity(schema, objectId, out item);
            }

            public void RegisterEntity(SellenorDBEntity item, bool withNewId)
            {
                _context.RegisterEntity(item, withNewId);
                // Entities registered through this registration are remembered only when they
                // carry a MasterID.
                if (item.MasterID == 0) return;

                AddMasterEntity(item);
            }

            public bool UseEntity(SellenorDBEntity item)
            {
                return _context.UseEntity(item);
            }

            internal static RememberMasterEntities LoadAll(SellenorDBContext ctx, IReport report)
            {
                var remember = new RememberMasterEntities(ctx, report);
                var selector = new SellenorDBSelector(true);
                // MasterID 0 marks tenant-created entities, so these are never collected for
                // removal.
                var whereMasterIdIsNoDefaultValue = SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.NE);
                selector.AddNode(whereMasterIdIsNoDefaultValue);
                foreach (var loaded in ctx.CachedSchemata)
                foreach (SellenorDBEntity e in ctx.LoadEntitiesBySchema(loaded, selector, true))
                    remember.AddMasterEntity(e);

                return remember;
            }

            public static string CreateKeyForMasterId(SellenorRFLSchema schema, long masterId)
            {
                return schema.Base.CreateGeminiId(masterId);
            }

            void AddMasterEntity(SellenorDBEntity entity)
            {
                var key = CreateKeyForMasterId(entity.Schema, entity.MasterID);
                // The first entity seen for a key wins. Later ones with the same MasterID are only
                // reported and added to InvalidEntities.
                if (Entities.TryGetValue(key, out var existingEntity))
                {
                    _report.Add($"WARN: Found entity {entity.GeminiID} with same master config id {entity.MasterID} as entity {existingEntity.GeminiID}.");
                    _invalidEntities.Add(entity);
                    return;
                }

                Entities[key] = entity;
                AddOverrideEntityIfExists(entity);
            }

            public bool TryGetOverrideEntity(SellenorDBEntity entity, out SellenorDBEntity overrideEntity)
            {
                overrideEntity = null;
                // Only overrideable entities can have an override entity, keyed by their GeminiID.
                return entity.IsOverrideable() && OverrideEntitiesOfEntity.TryGetValue(entity.GeminiID, out overrideEntity);
            }

            void AddOverrideEntityIfExists(SellenorDBEntity entity)
            {
                if (!entity.IsOverrideable())
                    return;

                var overriderelation = entity.Schema.RelationElements.GetOverrideRelation();
                if (overriderelation is null) return;

                overriderelation.GetData(entity, out SellenorDBEntity overrideEntity);
                if (overrideEntity == null) return;

                // Only a non-null override relation target is remembered, at most one per entity.
                OverrideEntitiesOfEntity[entity.GeminiID] = overrideEntity;
            }
        }

        /// <summary>
        ///     Sorts source / destination map by source:
        ///     - entities < MN entities
        ///     - By GeminiID
        /// </summary>
        sealed class SortMasterTenantMap : IComparer<SellenorDBEntity>
        {
            public int Compare(SellenorDBEntity x, SellenorDBEntity y)
            {
                var xMn = x is SellenorDBEntityMN;
                var yMn = y is SellenorDBEntityMN;
                // MN entities sort after all other entities. Two entities of the same kind compare
                // ordinally by GeminiID.
                if (xMn && !yMn || !xMn && yMn)
                    return yMn ? -1 : 1;

                return string.CompareOrdinal(x.GeminiID, y.GeminiID);
            }
        }
    }
}
