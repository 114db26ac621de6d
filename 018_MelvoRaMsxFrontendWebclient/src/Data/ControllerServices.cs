/*
 * Generic data service that maps between request-facing poco objects and database entities for
 * reading, creating, updating and deleting, with each write running in a transaction from the
 * injected factory. Write paths follow one sequence: apply the caller's parameter callback,
 * optionally bulk load, load the target entities, reject entities with a nonzero MasterID, run the
 * allow and deny hooks and the access checker, start the transaction, export or delete, execute,
 * then record change logs. A schema set built per instance from TGeminiType's entity family backs
 * schema-name validation and the XML-to-JSON conversion handed to pocos along with their change
 * log. Deletes also remove stored access rights for the affected IDs through a security context,
 * and the same kind of context is used to grant full or view rights to directory users.
 */
using MelvoRa.Gemini;
using static MelvoRa.Gemini.Contexts;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Gemini.Poco;
using static MelvoRa.Gemini.Poco.Services;
using MelvoRa.Gemini.Serializer.json;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using static MelvoRa.Gemini.Poco.PocoEntity;
using Microsoft.Extensions.Logging;
using ObjAccess;
using static ObjAccess.Root;
using System;
using System.Collections.Generic;
using System.Linq;
using static MelvoRa.Gemini.SellenorDBFilter;
using static MelvoRa.Gemini.SellenorDBSelector;
using ChangeLog = ObjAccess.ChangeLog;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public partial class ControllerServices<TPocoType, TGeminiType> : IControllerServices<TPocoType, TGeminiType>, IControllerServicesReadOnly<TPocoType, TGeminiType>
        where TPocoType : PocoEntity, new()
        where TGeminiType : SellenorDBEntity, new()
    {
        private readonly IControllerServicesAccessChecker _accessChecker;
        private readonly IChangeLogService _changeLogService;
        private readonly ISecurityContextManager _securityContextManager;
        private readonly ILogger<ControllerServices<TPocoType, TGeminiType>> _logger;
        private readonly ITransactionFactory _transactionFactory;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Filled in the constructor from TGeminiType's entity family; CheckSchema resolves request
        /// schema names against it and change log XML is deserialized against it, so both only know
        /// the schemas registered here.
        /// </summary>
        private readonly SellenorRFLSchemaSet _schemaSet;

        public ControllerServices(
            ILogger<ControllerServices<TPocoType, TGeminiType>> logger,
            ITransactionFactory transactionFactory,
            ICurrentUserService currentUserService,
            IControllerServicesAccessChecker accessChecker,
            IChangeLogService changeLogService,
            ISecurityContextManager securityContextManager)
        {
            _logger = logger;
            _transactionFactory = transactionFactory;
            _currentUserService = currentUserService;

            _accessChecker = accessChecker;
            _changeLogService = changeLogService;
            _securityContextManager = securityContextManager;

            // RegisterSchemata throws ExceptionServerError when TGeminiType matches none of its
            // type checks, so construction itself fails for such type arguments.
            _schemaSet = SellenorRFLSchemaSet.Create();
            RegisterSchemata(_schemaSet);
        }

        public SellenorList<TPocoType> GetAll(Action<GetParameters<TGeminiType>> parameters = null)
        {
            return GetFiltered(filteredSelector: null, parameters: parameters);
        }

        public TPocoType GetSingle(long id, Action<GetParameters<TGeminiType>> parameters = null)
        {
            // The callback is applied to a fresh parameters object so the poco hooks below can be
            // read; the raw callback is also passed on to the entity-loading overload.
            var effectiveParameters = new GetParameters<TGeminiType>();
            parameters?.Invoke(effectiveParameters);

            var entity = GetSingle(id, parameters, out var accessRight);

            // Hook order matters to callers: BeforePocoCreation sees only the entity,
            // BeforePocoFill sees the still empty poco, and AfterPocoCreation sees the filled poco
            // before access and change log are attached.
            effectiveParameters.BeforePocoCreation?.Invoke(entity);
            var poco = new TPocoType();
            effectiveParameters.BeforePocoFill?.Invoke(entity, poco);
            // IgnoreObjectId counts as false when the callback leaves it unset.
            poco.Fill(entity, effectiveParameters?.IgnoreObjectId ?? false);
            effectiveParameters.AfterPocoCreation?.Invoke(entity, poco);
            poco.SetAccess(accessRight);
            // The converter lets the poco turn stored change log XML into JSON through
            // ConvertChangeLogData2Json, which depends on _schemaSet.
            poco.SetChangeLog(_changeLogService.GetChangeLog(entity), CreateConverter());
            return poco;
        }

        public TPocoType GetSingle(SellenorDBSelector selector, Action<GetParameters<TGeminiType>> parameters = null)
        {
            return GetSingleBySchema(null, selector, parameters);
        }

        public TPocoType GetSingle(string schemaname, SellenorDBSelector selector, Action<GetParameters<TGeminiType>> parameters = null)
        {
            // The name must resolve in the schema set and be of TGeminiType's own schema type;
            // otherwise CheckSchema throws before anything is loaded.
            CheckSchema(schemaname, new TGeminiType().Schema, out var schema);
            return GetSingleBySchema(schema, selector, parameters);
        }

        /// <summary>
        /// Same poco-building steps as the ID-based GetSingle, but the entity is chosen by selector
        /// and an optional explicit schema; a null schema is passed on unchanged.
        /// </summary>
        private TPocoType GetSingleBySchema(SellenorRFLSchema schema, SellenorDBSelector selector, Action<GetParameters<TGeminiType>> parameters)
        {
            var effectiveParameters = new GetParameters<TGeminiType>();
            parameters?.Invoke(effectiveParameters);

            var entity = GetSingleBySchema(schema, selector, parameters, out var accessRight);

            effectiveParameters.BeforePocoCreation?.Invoke(entity);
            var poco = new TPocoType();
            effectiveParameters.BeforePocoFill?.Invoke(entity, poco);
            poco.Fill(entity, effectiveParameters.IgnoreObjectId ?? false);
            effectiveParameters.AfterPocoCreation?.Invoke(entity, poco);
            poco.SetAccess(accessRight);
            poco.SetChangeLog(_changeLogService.GetChangeLog(entity), CreateConverter());
            return poco;
        }

        public TGeminiType GetSingleBySchema(string schemaname, SellenorDBSelector selector, Action<GetParameters<TGeminiType>> parameters, out AccessRight accessRight)
        {
            CheckSchema(schemaname, new TGeminiType().Schema, out var schema);
            return GetSingleBySchema(schema, selector, parameters, out accessRight);
        }

        public TPocoType CreateSingle(string schemaname, TPocoType poco, Action<CreationParameters<TGeminiType>> parameters = null)
        {
            // A named schema lets a subtype be created through the base type's service, as long as
            // CheckSchema confirms it is of TGeminiType's schema type.
            CheckSchema(schemaname, new TGeminiType().Schema, out var schema);
            return CreateSingleBySchema(schema, poco, parameters);
        }

        public TPocoType CreateSingle(TPocoType poco, Action<CreationParameters<TGeminiType>> parameters = null)
        {
            // Without a name the entity is created with TGeminiType's own schema.
            var schema = new TGeminiType().Schema;
            return CreateSingleBySchema(schema, poco, parameters);
        }

        /// <summary>
        /// Updates the sole instance of TGeminiType; no ID or selector is taken because
        /// LoadSingleEntity expects exactly one entity to exist.
        /// </summary>
        public TPocoType UpdateSingleInstance(TPocoType poco, Action<UpdateParameters<TGeminiType>> parameters = null)
        {
            var updateParameters = new UpdateParameters<TGeminiType>();
            parameters?.Invoke(updateParameters);

            // The using block disposes the transaction whether UpdateInstance returns or throws.
            using (var transaction = _transactionFactory.CreateTransaction<TGeminiType>(updateParameters.ReferenceResolving))
            {
                var context = transaction.Context;

                // BeforeLoad runs on the context before any bulk or regular load, so callers can
                // configure loading first.
                updateParameters.BeforeLoad?.Invoke(context);

                if (updateParameters.Bulk != null)
                {
                    // The target schema with an empty selector is added to the bulk request so the
                    // instance is part of the bulk load before the context is switched to
                    // LoadCachedOnly for the load below.
                    updateParameters.Bulk.Add(new TGeminiType().Schema, SellenorDBSelector.EmptyDBSelector);
                    transaction.BulkLoad(updateParameters.Bulk);
                    context.LoadCachedOnly = true;
                }

                // Throws ExceptionServerError if zero or several instances exist.
                LoadSingleEntity(context, out var entity);

                return UpdateInstance(transaction, entity, poco, updateParameters);
            }
        }

        public TPocoType UpdateSingle(long id, TPocoType poco, Action<UpdateParameters<TGeminiType>> parameters = null)
        {
            var updateParameters = new UpdateParameters<TGeminiType>();

            parameters?.Invoke(updateParameters);

            using (var transaction = _transactionFactory.CreateTransaction<TGeminiType>(updateParameters.ReferenceResolving))
            {
                var context = transaction.Context;

                updateParameters.BeforeLoad?.Invoke(context);

                if (updateParameters.Bulk != null)
                {
                    // The ID filter built here only narrows the bulk request to the target; the
                    // load below still goes by ID.
                    SellenorDBSelector selector = new SellenorDBSelector(true);
                    selector.AddNode(F(SellenorDBEntity.MemberSchema.ID, id));

                    updateParameters.Bulk.Add(new TGeminiType().Schema, selector);
                    transaction.BulkLoad(updateParameters.Bulk);
                    context.LoadCachedOnly = true;
                }

                // Throws ExceptionNotFound when no entity has this ID.
                LoadEntityById(context, id, out TGeminiType entity);

                return UpdateInstance(transaction, entity, poco, updateParameters);
            }
        }

        public TPocoType UpdateSingle(SellenorDBSelector selector, TPocoType poco, Action<UpdateParameters<TGeminiType>> parameters = null)
        {
            var updateParameters = new UpdateParameters<TGeminiType>();
            parameters?.Invoke(updateParameters);

            using (var transaction = _transactionFactory.CreateTransaction<TGeminiType>(updateParameters.ReferenceResolving))
            {
                var context = transaction.Context;

                updateParameters.BeforeLoad?.Invoke(context);

                if (updateParameters.Bulk != null)
                {
                    updateParameters.Bulk.Add(new TGeminiType().Schema, selector);
                    transaction.BulkLoad(updateParameters.Bulk);
                    context.LoadCachedOnly = true;
                }

                // A null schema makes LoadEntityBySelector use TGeminiType's schema; no single
                // match throws ExceptionNotFound.
                LoadEntityBySelector(context, null, selector, out var entity);

                return UpdateInstance(transaction, entity, poco, updateParameters);
            }
        }

        public SellenorList<TPocoType> UpdateMulti(IEnumerable<TPocoType> pocos, Action<UpdateMultiParameters<TGeminiType>> parameters = null)
        {
            var effectiveParameters = new UpdateMultiParameters<TGeminiType>();

            parameters?.Invoke(effectiveParameters);

            // A null input counts as empty, and an empty request returns an empty list without
            // opening a transaction.
            pocos = pocos ?? new List<TPocoType>();

            if (!pocos.Any())
            {
                return new SellenorList<TPocoType>(null);
            }

            // n counts pocos from 1 so errors name the position, e.g. a missing ID on the third
            // poco reports "object #3"; after the loop it holds the number of requested objects.
            int n = 0;
            // Create selector to fetch entites for update in one roundtrip
            SellenorDBSelector selector = new SellenorDBSelector(Binding.OR);
            // Kept so a not-found error can list exactly the IDs that the load did not return.
            var ids = new List<long>();

            foreach (TPocoType poco in pocos)
            {
                n++;

                if (!poco.ID.HasValue)
                {
                    throw new ExceptionBadRequest(string.Format(
                        "Missing ID in object #{0} in UPDATE request.", n));
                }

                ids.Add((long)poco.ID);
                // Each ID becomes one OR-ed node, so a single selector fetches all targets at
                // once.
                selector.AddNode(F(SellenorDBEntity.MemberSchema.ID, (long)poco.ID));
            }

            using (var transaction = _transactionFactory.CreateTransaction<TGeminiType>(effectiveParameters.ReferenceResolving))
            {
                var context = transaction.Context;

                effectiveParameters.BeforeLoad?.Invoke(context);

                if (effectiveParameters.Bulk != null)
                {
                    effectiveParameters.Bulk.Add(new TGeminiType().Schema, selector);
                    transaction.BulkLoad(effectiveParameters.Bulk);
                    context.LoadCachedOnly = true;
                }

                // collect the requested objects into entitylist
                context.LoadEntities(out SellenorDBCollection<TGeminiType> collection, selector);

                // A count mismatch means some IDs were not loaded; found IDs are removed from the
                // list, e.g. requesting 4, 9 and 12 and loading 4 and 12 leaves "9" in the
                // message.
                if (n != collection.Count)
                {
                    foreach (var thing in collection)
                    {
                        ids.Remove(thing.ID);
                    }
                    throw new ExceptionNotFound(new TGeminiType().Schema.ClassName
                        + " with ID(s) " + string.Join(", ", ids) + " not found to UPDATE.");
                }

                // One entity with a nonzero MasterID rejects the whole batch before anything is
                // changed; the first such entity is named in the error.
                var masterEntity = collection.FirstOrDefault(e => e.MasterID != 0);
                if (masterEntity != null)
                {
                    throw new ExceptionForbidden(string.Format(
                        "UPDATE denied on {0} with ID {1} from MASTER",
                        masterEntity.Schema.ClassName,
                        masterEntity.ObjectID));
                }

                // AfterLoadMulti sees the complete loaded collection before the transaction starts
                // and before any poco is applied.
                effectiveParameters.AfterLoadMulti?.Invoke(collection);

                // Started before the pocos are exported into the entities; Execute further down
                // applies the collected changes.
                transaction.Start();

                // Setup PoCos for all objects and parse access
                var changeObjects = new List<IChangeLogEntry>();
                var accessRightCollection = new Dictionary<TGeminiType, AccessRight>();

                foreach (TPocoType poco in pocos)
                {
                    // Find corresponding entity from request
                    var tGeminiType = collection.First(e => e.ID == poco.ID.Value);
                    if (tGeminiType == null)
                    {
                        String schemaname = new TGeminiType().Schema.ClassName;
                        throw new ExceptionNotFound(string.Format("{0} with ID {1} not found to UPDATE.", schemaname, poco.ID.Value));
                    }

                    // The change log object is created from the entity before the poco is exported
                    // into it, and is attached to the poco as ChangeLogData.
                    var changeLogObject = new ChangeLogObject(tGeminiType, ChangeType.Update);

                    poco.ChangeLogData = changeLogObject;
                    effectiveParameters.AfterLoad?.Invoke(tGeminiType);

                    AccessRight accessRight = null;
                    // Access rule shared with the delete paths: AlwaysAllowAccess returning true
                    // skips every check and leaves accessRight null; otherwise a true
                    // AlwaysDenyAccess or a refusal from the access checker throws
                    // ExceptionForbidden. Since && binds tighter than ||, the checker is only
                    // asked when the deny hook is absent or returns false.
                    if (effectiveParameters.AlwaysAllowAccess == null
                    || !effectiveParameters.AlwaysAllowAccess(tGeminiType))
                    {
                        if (effectiveParameters.AlwaysDenyAccess != null
                        && effectiveParameters.AlwaysDenyAccess(tGeminiType)
                        || !_accessChecker.IsAccessAllowedBySchemaElement(tGeminiType, effectiveParameters.GenericGetCheckEntity,
                            effectiveParameters.AccessRight, out accessRight))
                        {
                            throw new ExceptionForbidden(string.Format(
                                "UPDATE denied on {0} with ID {1}",
                                tGeminiType.Schema.ClassName,
                                tGeminiType.ObjectID));
                        }
                    }

                    // Stored per entity so each rebuilt poco below gets the right its entity was
                    // checked with, which is null for entities admitted by AlwaysAllowAccess.
                    accessRightCollection[tGeminiType] = accessRight;
                    // Enabled only for the duration of the export and reset to false right after
                    // it.
                    tGeminiType.ChangeOnlyIfValueChanged = true;

                    // Update PoCos  
                    poco.ExportToGeminiObject(tGeminiType,
                        new ExportParameters
                        {
                            AfterExport = e =>
                            {
                                effectiveParameters.AfterEntityExport?.Invoke(e as TGeminiType);
                            },
                            BeforeReferencedObjects = e => effectiveParameters.BeforeReferencedObjects?.Invoke(e as TGeminiType),
                            AfterReferencedObjects = e => effectiveParameters.AfterReferencedObjects?.Invoke(e as TGeminiType)
                        });
                    tGeminiType.ChangeOnlyIfValueChanged = false;
                    changeObjects.Add(changeLogObject);
                }

                // Now that we have all PocoData filled in, we can run additional checks on the complete collection
                effectiveParameters.AfterAllObjects?.Invoke(collection);

                // Run all actions
                transaction.Execute();

                // Create ChangeLogs
                _changeLogService.AddChangeLogs(changeObjects);

                // Rebuild return value
                SellenorList<TPocoType> answerList = new SellenorList<TPocoType>(null);

                // Optional reordering; the returned list follows the collection order, not the
                // order of the request.
                if (effectiveParameters.SortReturnedObjects != null)
                {
                    collection.Apply(effectiveParameters.SortReturnedObjects);
                }

                // Pocos are rebuilt from the entities after Execute instead of returning the input
                // pocos; unlike GetSingle, only AfterPocoCreation runs, and it runs after access
                // and change log are set.
                foreach (TGeminiType g in collection)
                {
                    AccessRight access = accessRightCollection[g];

                    TPocoType poco = new TPocoType();
                    poco.Fill(g, false);
                    poco.SetAccess(access);
                    poco.SetChangeLog(_changeLogService.GetChangeLog(g), CreateConverter());

                    effectiveParameters.AfterPocoCreation?.Invoke(g, poco);

                    answerList.Entities.Add(poco);
                }

                return answerList;
            }
        }

        public DeleteMultipleResult DeleteMulti(IEnumerable<long> ids, Action<DeleteParameters<TGeminiType>> parameters = null)
        {
            var deleteParameters = new DeleteParameters<TGeminiType>();

            parameters?.Invoke(deleteParameters);

            // Same null-as-empty rule as UpdateMulti, except that an empty request returns a
            // result carrying a message.
            ids = ids ?? new List<long>();

            if (!ids.Any())
            {
                return new DeleteMultipleResult("No " + new TGeminiType().Schema.ClassName + " objects in DELETE request.");
            }

            // The set drops duplicates so the count check below holds, e.g. ids 5, 5 and 7 give a
            // set of two, a selector with three nodes, and two loaded entities.
            var idSet = new HashSet<long>(ids);

            SellenorDBSelector selector = new SellenorDBSelector(Binding.OR);

            foreach (long id in ids)
            {
                selector.AddNode(F(SellenorDBEntity.MemberSchema.ID, id));
            }

            using (var transaction = _transactionFactory.CreateTransaction<TGeminiType>(deleteParameters.ReferenceResolving))
            {
                var context = transaction.Context;

                deleteParameters.BeforeLoad?.Invoke(context);

                if (deleteParameters.Bulk != null)
                {
                    deleteParameters.Bulk.Add(new TGeminiType().Schema, selector);
                    transaction.BulkLoad(deleteParameters.Bulk);
                    context.LoadCachedOnly = true;
                }

                context.LoadEntities(out SellenorDBCollection<TGeminiType> collection, selector);

                // Missing IDs end the call without deleting anything: each loaded object is
                // recorded with AddSuccessId and taken out of the set, and what remains is
                // reported as failed, e.g. requesting 3 and 8 with only 3 loaded reports 8 as
                // failed.
                if (idSet.Count != collection.Count)
                {
                    var response = new DeleteMultipleResult();
                    foreach (var thing in collection)
                    {
                        response.AddSuccessId(thing.ObjectID);
                        idSet.Remove(thing.ObjectID);
                    }
                    var schemaname = new TGeminiType().Schema.ClassName;
                    var message = string.Format("ID(s) {1} of schema {0} was/were not found.", schemaname, string.Join(", ", idSet));
                    response.SetDeletionRepot(message);
                    response.SetFailedIds(idSet);
                    return response;
                }

                // As in UpdateMulti, a single entity with a nonzero MasterID forbids the whole
                // request.
                var masterEntity = collection.FirstOrDefault(e => e.MasterID != 0);
                if (masterEntity != null)
                {
                    throw new ExceptionForbidden(string.Format(
                        "DELETE denied on {0} with ID {1} from MASTER",
                        masterEntity.Schema.ClassName,
                        masterEntity.ObjectID));
                }

                List<ChangeLogObject> changeLogEntries = new List<ChangeLogObject>();

                // Every access check and change log object is completed before transaction.Start,
                // so a denial on any entity throws before the transaction starts.
                foreach (TGeminiType entity in collection)
                {
                    if (deleteParameters.AlwaysAllowAccess == null
                    || !deleteParameters.AlwaysAllowAccess(entity))
                    {
                        if (deleteParameters.AlwaysDenyAccess != null
                        && deleteParameters.AlwaysDenyAccess(entity)
                        || !_accessChecker.IsAccessAllowedBySchemaElement(entity, deleteParameters.GenericGetCheckEntity,
                            deleteParameters.AccessRight, out _))
                        {
                            throw new ExceptionForbidden(string.Format(
                                "DELETE denied on {0} with ID {1}",
                                entity.Schema.ClassName,
                                entity.ObjectID));
                        }
                    }

                    ChangeLogObject changeLog = new ChangeLogObject(entity, ChangeType.Delete);
                    changeLogEntries.Add(changeLog);
                    // NotifyBeforeDelete receives each change log object together with its entity,
                    // still ahead of the transaction start.
                    deleteParameters.NotifyBeforeDelete?.Invoke(changeLog, entity);
                }

                transaction.Start();

                // BeforeDelete runs for every entity after the transaction starts and before the
                // delete is issued.
                foreach (TGeminiType entity in collection)
                {
                    deleteParameters.BeforeDelete?.Invoke(entity);
                }

                DeleteMultipleResult deleteResult = transaction.DeleteMulti(collection.EntityCollection);

                // A partial failure is returned as is, and neither change logs nor access rights
                // are written for that request.
                if (deleteResult.IsPartialBad)
                {
                    // Return the answer object
                    return deleteResult;
                }

                _changeLogService.AddChangeLogs(changeLogEntries);

                var schema = new TGeminiType().Schema;
                // The set still holds every requested ID here because the counts matched, so
                // access rights for all deleted objects are removed.
                DeleteAccessRights(schema, idSet);

                // Return the answer object
                return deleteResult;
            }
        }

        /// <summary>
        /// Single-object delete in the same order as DeleteMulti, but a missing ID throws
        /// ExceptionNotFound instead of returning a result.
        /// </summary>
        public void DeleteSingle(long id, Action<DeleteParameters<TGeminiType>> parameters = null)
        {
            var deleteParameters = new DeleteParameters<TGeminiType>();

            parameters?.Invoke(deleteParameters);

            using (var transaction = _transactionFactory.CreateTransaction<TGeminiType>(deleteParameters.ReferenceResolving))
            {
                var context = transaction.Context;

                deleteParameters.BeforeLoad?.Invoke(context);

                if (deleteParameters.Bulk != null)
                {
                    SellenorDBSelector selector = new SellenorDBSelector(true);
                    selector.AddNode(F(SellenorDBEntity.MemberSchema.ID, id));
                    deleteParameters.Bulk.Add(new TGeminiType().Schema, selector);
                    transaction.BulkLoad(deleteParameters.Bulk);
                    context.LoadCachedOnly = true;
                }

                LoadEntityById(context, id, out TGeminiType entity);

                // The master check runs before the access check, so such entities are refused even
                // when AlwaysAllowAccess would admit them.
                if (entity.MasterID != 0)
                {
                    throw new ExceptionForbidden(string.Format(
                        "DELETE denied on {0} with ID {1} from MASTER",
                        entity.Schema.ClassName,
                        id));
                }

                if (deleteParameters.AlwaysAllowAccess == null
                || !deleteParameters.AlwaysAllowAccess(entity))
                {
                    if (deleteParameters.AlwaysDenyAccess != null
                    && deleteParameters.AlwaysDenyAccess(entity)
                    || !_accessChecker.IsAccessAllowedBySchemaElement(entity, deleteParameters.GenericGetCheckEntity,
                        deleteParameters.AccessRight, out _))
                    {
                        throw new ExceptionForbidden(string.Format(
                            "DELETE denied on {0} with ID {1}",
                            entity.Schema.ClassName,
                            id));
                    }
                }

                // Built before the delete, while the entity is still loaded in the context.
                var changeLog = new ChangeLogObject(entity, ChangeType.Delete);
                deleteParameters.NotifyBeforeDelete?.Invoke(changeLog, entity);

                // The transaction is started with this entity; the delete is queued on the
                // context, UpdateChangedEntities is called, and Execute returns the deleted entity
                // whose schema then keys the access right cleanup.
                transaction.Start(entity);

                deleteParameters.BeforeDelete?.Invoke(entity);
                context.DeleteEntity(entity);
                context.UpdateChangedEntities(false);
                var deleted = transaction.Execute();
                // Change log and access right removal happen only after Execute returns, so an
                // exception from Execute skips both.
                _changeLogService.AddChangeLog(changeLog);
                DeleteAccessRights(deleted.Schema, id);
            }
        }

        /// <summary>
        /// Resolves exactly one instance through TryGetSingleInstance; a failed lookup becomes
        /// ExceptionNotFound naming the schema.
        /// </summary>
        private void LoadEntityBySelector(SellenorDBContext context, SellenorRFLSchema schema, SellenorDBSelector selector, out TGeminiType entity)
        {
            schema = schema ?? new TGeminiType().Schema;

            if (!context.TryGetSingleInstance(schema, out entity, selector))
            {
                throw new ExceptionNotFound("Single instance of " + schema.ClassName + " not found with given selector.");
            }
        }

        /// <summary>
        /// Loads TGeminiType without a selector and requires exactly one result; zero or several
        /// are treated as a server error rather than a client error.
        /// </summary>
        private static void LoadSingleEntity(SellenorDBContext context, out TGeminiType entity)
        {
            context.LoadEntities(out SellenorDBCollection<TGeminiType> collection);

            if (collection.Count == 0)
            {
                throw new ExceptionServerError(new TGeminiType().Schema.ClassName + " not found, where one was expected.");
            }

            if (collection.Count > 1)
            {
                var schemaname = new TGeminiType().Schema.ClassName;
                throw new ExceptionServerError("Found multiple " + schemaname + ", where only one was expected.");
            }

            entity = collection[0];
        }

        /// <summary>
        /// The first check in the order shown that TGeminiType is assignable to decides which root
        /// registers its schemas, so order matters for a type matching several checks. Each branch
        /// that does not throw then also registers the base entity class schema.
        /// </summary>
        private static void RegisterSchemata(SellenorRFLSchemaSet schemaset)
        {
            if (typeof(TC.SellenorDBEntityTC).IsAssignableFrom(typeof(TGeminiType)))
            {
                TC.Root.RegisterSchema(schemaset);
            }
            else if (typeof(Clerk.SellenorDBEntityClerk).IsAssignableFrom(typeof(TGeminiType)))
            {
                Clerk.Root.RegisterSchema(schemaset);
            }
            else if (typeof(TNT.SellenorDBEntityTenant).IsAssignableFrom(typeof(TGeminiType)))
            {
                TNT.Root.RegisterSchema(schemaset);
            }
            else if (typeof(SellenorDBEntityObjAccess).IsAssignableFrom(typeof(TGeminiType)))
            {
                Root.RegisterSchema(schemaset);
            }
            else
            {
                string ns = new TGeminiType().Schema.NamespaceName;
                throw new ExceptionServerError("Cannot register schemata for unknown namespace " + ns);
            }
            schemaset.RegisterSchema(SellenorDBEntity.ClassSchema);
        }

        /// <summary>
        /// A new converter whose XmlToJson points at this instance's conversion method, tying the
        /// poco's change log output to _schemaSet.
        /// </summary>
        private ChangeLogConversionFunctions CreateConverter()
        {
            return new ChangeLogConversionFunctions()
            {
                XmlToJson = ConvertChangeLogData2Json
            };
        }

        /// <summary>
        /// Deserializes one object from change log XML using _schemaSet with DateAsLocal off, then
        /// serializes it to JSON with ChangedOnly set; non-persistent members are not ignored in
        /// either step.
        /// </summary>
        private string ConvertChangeLogData2Json(string xml)
        {
            SellenorDBEntity entity = SellenorDBDatabaseXML.DeserializeSingleObject(_schemaSet, xml, new SellenorDBDatabaseXML.DeserializationOptions { DateAsLocal = false, IgnoreNonPersistant = false});
            return SellenorDBSerializerJSON.SerializeSingleObject(entity, new SellenorDBSerializerJSON.Options(null) { ChangedOnly = true, IgnoreNonPersistant = false});
        }

        /// <summary>
        /// Generic on T so the not-found message uses the schema class name of the requested type;
        /// a null result becomes ExceptionNotFound.
        /// </summary>
        private static void LoadEntityById<T>(SellenorDBContext ctx, long id, out T entity)
            where T : SellenorDBEntity, new()
        {
            ctx.LoadEntityByID(out entity, id);

            if (entity == null)
            {
                String schemaname = new T().Schema.ClassName;
                throw new ExceptionNotFound(string.Format("{0} not found with ID {1}.", schemaname, id));
            }
        }

        /// <summary>
        /// Null or whitespace names are rejected as a bad request; lookup tries the class name
        /// first and falls back to the class key, and a null allowedBaseSchema skips the type
        /// check.
        /// </summary>
        private void CheckSchema(string schemaname, SellenorRFLSchema allowedBaseSchema, out SellenorRFLSchema schema)
        {
            if (string.IsNullOrWhiteSpace(schemaname))
            {
                throw new ExceptionBadRequest("Schema name was not set!");
            }

            if (!_schemaSet.FindSchemaByClassName(schemaname, out schema)
             && !_schemaSet.FindSchemaByClassKey(schemaname, out schema))
            {
                _logger.LogInformation("Schema {Schemaname} was not found.", schemaname);
                throw new ExceptionNotFound("Schema " + schemaname + " was not found.");
            }

            if (allowedBaseSchema != null
             && !schema.IsRFLType(allowedBaseSchema))
            {
                _logger.LogInformation("Schema {SchemaClassName} is not derived from {AllowedBaseSchemaClassName}.", schema.ClassName, allowedBaseSchema.ClassName);
                throw new ExceptionBadRequest("Schema " + schema.ClassName + " is not derived from " + allowedBaseSchema.ClassName + ".");
            }
        }

        /// <summary>
        /// Grants rights inside one security context: full access for the current user, whose right
        /// is returned, full access for each user in otherFull and view access for each in
        /// otherView, skipping null lists, then saves once.
        /// </summary>
        private AccessRight FullAccessForCurrentUser(SellenorDBEntity entity, IEnumerable<User> otherFull, IEnumerable<User> otherView)
        {
            // Access rights
            var currentUser = _currentUserService.GetCurrentUser();
            using (var ctx = _securityContextManager.GetSecurityContextKeepLock(currentUser))
            {
                var dal = ctx.Context;

                // current user has full access
                AccessRight access = FullAccessFor(entity, currentUser, dal);

                // other users have full access
                if (otherFull != null)
                {
                    foreach (User user in otherFull)
                    {
                        FullAccessFor(entity, user, dal);
                    }
                }

                if (otherView != null)
                {
                    foreach (var user in otherView)
                    {
                        ViewAccessFor(entity, user, dal);
                    }
                }

                ctx.Save(false);

                return access;
            }
        }

        private void ViewAccessFor(SellenorDBEntity entity, User user, SellenorDBContext context)
        {
            SetAccessFor(entity, user, context, schema =>
            {
                // View access starts from the NoAccess right for the entity's schema with only
                // View set to Allowed; the lambda ignores its schema argument and uses
                // entity.Schema directly.
                var access = AccessRightServices.NoAccess(entity.Schema);
                AccessRightViewable.MemberSchema.View.SetData(access, Access.Allowed);
                return access;
            });
        }

        private AccessRight FullAccessFor(SellenorDBEntity entity, User user, SellenorDBContext context)
        {
            return SetAccessFor(entity, user, context, AccessRightServices.FullAccess);
        }

        private AccessRight SetAccessFor(SellenorDBEntity entity, User user, SellenorDBContext context, Func<SellenorRFLSchema, AccessRight> getter)
        {
            // Users are matched on DirectoryIdentifier equal to UniqueId; when none exists, a
            // DirectoryUser is created from the user's display name and unique ID.
            DirectoryUser cUser = FindUser(context, user);

            if (cUser == null)
            {
                cUser = MelvoRa.Gemini.ObjectAccess.Services.CreateEntityBySchema<DirectoryUser>(context, DirectoryUser.ClassSchema.ClassName);
                cUser.DisplayName = user.DisplayName;
                cUser.DirectoryIdentifier = user.UniqueId;
                context.UpdateEntity(cUser);
            }

            AccessRight access = getter(entity.Schema);
            // The identifier is set before CopyToContext and the accessor after it, so
            // AccessorUser is set on the object returned by CopyToContext, which is what gets
            // returned.
            access.GeminiIdentifier = entity.GeminiID;
            access = context.CopyToContext(access);
            access.AccessorUser = cUser;
            return access;
        }

        /// <summary>
        /// Several matches are tolerated by using the first and logging a warning; no match returns
        /// null, which makes SetAccessFor create the user.
        /// </summary>
        private DirectoryUser FindUser(SellenorDBContext context, User user)
        {
            SellenorDBSelector selector = new SellenorDBSelector(Binding.AND);
            selector.AddNode(F(DirectoryItem.MemberSchema.DirectoryIdentifier, user.UniqueId));

            context.LoadEntities(out SellenorDBCollection<DirectoryUser> collection, selector);
            
            if (collection.Count == 0)
            {
                return null;
            }

            var directoryUser = collection[0];

            if (1 < collection.Count)
            {
                _logger.LogWarning("Multiple directory items found for user '{DirectoryUserDisplayName}' with object ID {UserUniqueId}. Using object with ID {DirectoryUserObjectID}",
                    directoryUser.DisplayName, user.UniqueId, directoryUser.ObjectID);
            }

            return directoryUser;
        }

        /// <summary>
        /// Single-ID wrapper over the list overload.
        /// </summary>
        private void DeleteAccessRights(SellenorRFLSchema schema, long id)
        {
            List<long> list = new List<long>() { id };
            DeleteAccessRights(schema, list);
        }

        /// <summary>
        /// Gathers the matching access rights for every ID into one collection, deletes them all,
        /// and saves once, all within a security context for the current user.
        /// </summary>
        private void DeleteAccessRights(SellenorRFLSchema schema, IEnumerable<long> ids)
        {
            var currentUser = _currentUserService.GetCurrentUser();
            using (var ctx = _securityContextManager.GetSecurityContextKeepLock(currentUser))
            {
                SellenorDBCollection<AccessRight> col = new SellenorDBCollection<AccessRight>();

                foreach (var id in ids)
                {
                    SellenorDBSelector selector1D = new SellenorDBSelector(true);
                    string geminiId = schema.CreateGeminiId(id);
                    // The trailing wildcard matches every access entry whose identifier starts with the
                    // object's identifier, so entries keyed below this object are removed as well.
                    selector1D.AddNode(F(AccessRight.MemberSchema.GeminiIdentifier, geminiId + "*", Compare.LIKE));
                    ctx.LoadAccessRights(out SellenorDBCollection<AccessRight> rights, selector1D);
                    col.Add(rights);
                }

                foreach (AccessRight right in col)
                {
                    // Deletions are only queued here; the Save call below writes them.
                    ctx.Context.DeleteEntity(right);
                }

                ctx.Save(false);
            }
        }
    }
}
