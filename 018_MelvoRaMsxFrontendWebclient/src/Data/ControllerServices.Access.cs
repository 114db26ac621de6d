/*
 * Reads, creates and updates entities of one Gemini type inside transactions and turns them into
 * poco objects. Each public entry point first builds its parameter object from the caller's
 * callback, then optionally bulk-loads, loads or creates the entity, and gates it through
 * HasAccess. Reading filters out inaccessible entities, while single reads and updates throw
 * Forbidden. Writes export the poco onto the entity between transaction.Start and Execute and
 * record a change log only after Execute, and CreatePoco rebuilds the returned poco with its
 * access right and change log.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ObjAccess;
using static ObjAccess.Root;
using System;
using System.Linq;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    /// <summary>
    /// Reading, creating and updating single entities with the access checks of the parameters.
    /// </summary>
    public partial class ControllerServices<TPocoType, TGeminiType>
    {
        public SellenorList<TPocoType> GetFiltered(SellenorDBSelector filteredSelector, Action<GetParameters<TGeminiType>> parameters = null)
        {
            var p = new GetParameters<TGeminiType>();
            // A null callback leaves every parameter at its default, so no bulk load, no hooks and
            // no access overrides apply.
            parameters?.Invoke(p);

            using (var transaction = _transactionFactory.CreateTransaction<TGeminiType>(p.ReferenceResolving))
            {
                var context = transaction.Context;
                if (p.Bulk != null)
                {
                    // The query's own selector must join the bulk before BulkLoad runs, so these
                    // entities are part of the batch; LoadCachedOnly is switched on only
                    // afterwards.
                    p.Bulk.Add(new TGeminiType().Schema, filteredSelector);
                    transaction.BulkLoad(p.Bulk);
                    context.LoadCachedOnly = true;
                }

                // A null selector is replaced by the empty selector rather than passed through.
                context.LoadEntities(out SellenorDBCollection<TGeminiType> collection, filteredSelector ?? SellenorDBSelector.EmptyDBSelector);

                // Entities the user may not access are left out of the list.
                return PocoEntity.Import(collection, new PocoEntity.ImportCallbacks<TPocoType, TGeminiType>
                {
                    CheckAccess = (TGeminiType e, out AccessRight ar) => HasAccess(e, p, out ar),
                    BeforeImport = e => p.BeforePocoCreation?.Invoke(e),
                    BeforePocoFill = (e, poco) => p.BeforePocoFill?.Invoke(e, poco),
                    AfterImport = (e, poco) => p.AfterPocoCreation?.Invoke(e, poco),
                    GetChangeLog = e => _changeLogService.GetChangeLog(e),
                    Convert = CreateConverter()
                }, p.IgnoreObjectId ?? false);
            }
        }

        public TGeminiType GetSingle(long id, Action<GetParameters<TGeminiType>> getParameters, out AccessRight accessRight)
        {
            var selector = new SellenorDBSelector(true);
            selector.AddNode(F(SellenorDBEntity.MemberSchema.ID, id));
            // A null schema makes GetSingleBySchema fall back to the type's own schema when it
            // adds the selector to a bulk load.
            return GetSingleBySchema((SellenorRFLSchema)null, selector, getParameters, out accessRight);
        }

        private TGeminiType GetSingleBySchema(SellenorRFLSchema schema, SellenorDBSelector selector, Action<GetParameters<TGeminiType>> parameters, out AccessRight accessRight)
        {
            var p = new GetParameters<TGeminiType>();
            parameters?.Invoke(p);

            using (var transaction = _transactionFactory.CreateTransaction<TGeminiType>(p.ReferenceResolving))
            {
                var context = transaction.Context;
                if (p.Bulk != null)
                {
                    p.Bulk.Add(schema ?? new TGeminiType().Schema, selector);
                    transaction.BulkLoad(p.Bulk);
                    context.LoadCachedOnly = true;
                }

                LoadEntityBySelector(context, schema, selector, out var entity);

                // A denied entity throws instead of returning null, so callers receive either an
                // accessible entity or an exception.
                if (!HasAccess(entity, p, out accessRight))
                {
                    throw new ExceptionForbidden(string.Format("GET denied on {0} with ID {1}", entity.Schema.ClassName, entity.ObjectID));
                }

                return entity;
            }
        }

        public TPocoType CreateSingleBySchema(SellenorRFLSchema schema, TPocoType poco, Action<CreationParameters<TGeminiType>> parameters = null)
        {
            var p = new CreationParameters<TGeminiType>();
            parameters?.Invoke(p);

            // A null DisallowedSchemata list permits every schema; the check runs before any
            // transaction is opened.
            if (p.DisallowedSchemata != null && p.DisallowedSchemata.Contains(schema))
            {
                throw new ExceptionBadRequest("Objects of schema " + schema.ClassName + " cannot be created here.");
            }

            if (p.CheckIfCreationPossible && !poco.CanCreate(out string message))
            {
                throw new ExceptionBadRequest(message);
            }

            using (var transaction = _transactionFactory.CreateTransaction<TGeminiType>(p.ReferenceResolving))
            {
                var context = transaction.Context;
                // Hook order: BeforeLoad, then bulk load, then BeforeObjectCreation, all before
                // the entity exists.
                p.BeforeLoad?.Invoke(context);

                if (p.Bulk != null)
                {
                    transaction.BulkLoad(p.Bulk);
                }

                p.BeforeObjectCreation?.Invoke(context);

                // A template from GetTemplate takes precedence; only when it returns null is a
                // fresh instance of the schema created and cast.
                var entity = p.GetTemplate?.Invoke(context) ?? (TGeminiType)context.CreateInstanceBySchema(schema);
                PocoEntity.SetCreating(entity);
                // The change log is attached to the poco before export and stored only after
                // Execute returns, so a failing Execute records nothing.
                var changeLog = new ChangeLogObject(entity, ChangeType.Create);
                poco.ChangeLogData = changeLog;

                transaction.Start(entity);
                p.AfterLoad?.Invoke(entity);
                MelvoRa.Gemini.Poco.Services.ExportToGeminiObject(poco, entity, new MelvoRa.Gemini.Poco.Services.ExportParameters
                {
                    AfterExport = e => p.AfterEntityExport?.Invoke(e as TGeminiType),
                    BeforeReferencedObjects = e => p.BeforeReferencedObjects?.Invoke(e as TGeminiType),
                    AfterReferencedObjects = e => p.AfterReferencedObjects?.Invoke(e as TGeminiType)
                });
                transaction.Execute();

                _changeLogService.AddChangeLog(changeLog);

                // Without CreateAccessRights the poco gets a null access right rather than one
                // built for the current user.
                AccessRight access = p.CreateAccessRights ? FullAccessForCurrentUser(entity, p.AdditionalFullAccess, p.AdditionalViewAccess) : null;
                return CreatePoco(entity, access, p);
            }
        }

        /// <summary>
        /// The transaction is opened by the caller; this method only starts, fills and executes it
        /// for the given entity.
        /// </summary>
        private TPocoType UpdateInstance(ITransaction transaction, TGeminiType entity, TPocoType poco, UpdateParameters<TGeminiType> p)
        {
            // Master-held objects cannot be changed locally, whatever the access rights are.
            if (entity.MasterID != 0)
            {
                throw new ExceptionForbidden(string.Format("UPDATE denied on {0} with ID {1} from MASTER", entity.Schema.ClassName, entity.ObjectID));
            }

            var changeLog = new ChangeLogObject(entity, ChangeType.Update);
            poco.ChangeLogData = changeLog;
            // AfterLoad runs before the access check, so anything it sets on the entity is visible
            // to HasAccess.
            p.AfterLoad?.Invoke(entity);

            // The right found here is the one placed on the returned poco.
            if (!HasAccess(entity, p, out var accessRight))
            {
                throw new ExceptionForbidden(string.Format("UPDATE denied on {0} with ID {1}", entity.Schema.ClassName, entity.ObjectID));
            }

            transaction.Start(entity);
            // Set only around the export so that just real value changes are marked.
            entity.ChangeOnlyIfValueChanged = true;
            MelvoRa.Gemini.Poco.Services.ExportToGeminiObject(poco, entity, new MelvoRa.Gemini.Poco.Services.ExportParameters
            {
                AfterExport = e => p.AfterEntityExport?.Invoke(e as TGeminiType),
                BeforeReferencedObjects = e => p.BeforeReferencedObjects?.Invoke(e as TGeminiType),
                AfterReferencedObjects = e => p.AfterReferencedObjects?.Invoke(e as TGeminiType)
            });
            entity.ChangeOnlyIfValueChanged = false;
            transaction.Execute();

            _changeLogService.AddChangeLog(changeLog);
            return CreatePoco(entity, accessRight, p);
        }

        private TPocoType CreatePoco(TGeminiType entity, AccessRight access, UpdateParameters<TGeminiType> p)
        {
            // Hook order: BeforePocoCreation sees only the entity, AfterPocoCreation sees the
            // filled poco, and access and change log are applied last.
            p.BeforePocoCreation?.Invoke(entity);
            var poco = new TPocoType();
            poco.Fill(entity, false);
            p.AfterPocoCreation?.Invoke(entity, poco);
            poco.SetAccess(access);
            poco.SetChangeLog(_changeLogService.GetChangeLog(entity), CreateConverter());
            return poco;
        }

        /// <summary>
        /// AlwaysAllowAccess wins; otherwise AlwaysDenyAccess or a failed schema-element check deny.
        /// </summary>
        private bool HasAccess(TGeminiType entity, ParametersBase<TGeminiType> p, out AccessRight accessRight)
        {
            // An AlwaysAllowAccess grant returns true with a null right, the same result the
            // checker gives when no right object exists.
            accessRight = null;
            if (p.AlwaysAllowAccess != null && p.AlwaysAllowAccess(entity))
            {
                return true;
            }

            // A deny from AlwaysDenyAccess short-circuits, so the schema-element check and its
            // right lookup do not run.
            return !(p.AlwaysDenyAccess != null && p.AlwaysDenyAccess(entity))
                && _accessChecker.IsAccessAllowedBySchemaElement(entity, p.GenericGetCheckEntity, p.AccessRight, out accessRight);
        }
    }
}
