/*
 * Lists, reads, creates, updates, deletes and tests database connection entries. It does this by
 * configuring the generic controller service with access rights and per-entity hooks. Template
 * entries are denied on reads, updates and deletes through the AlwaysDenyAccess predicate, yet the
 * two template methods fetch them by database type through a selector. Create and update check the
 * display name for an existing entry, and deletes throw while any relation of the entry still
 * holds data. Every method does its work synchronously and returns an already completed task.
 */
using Autofac.Core;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using ObjAccess;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.DatabaseConnections
{
    public class DatabaseConnectionsService : IDatabaseConnectionsService
    {
        /// <summary>
        /// Lazy, so the database configuration is resolved only on first use; UpdateAsync
        /// invalidates it and the connection test resolves connections through it.
        /// </summary>
        private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;
        private readonly IControllerServices<DBConnection, TC.DBConnection>
            _dbConnectionsService;
        private readonly IToolConfigurationDependencyManager _objectDependencies;

        public DatabaseConnectionsService(
            IControllerServices<DBConnection, TC.DBConnection> dbConnectionsService,
            Lazy<IDatabaseConfiguration> databaseConfiguration,
            IToolConfigurationDependencyManager objectDependencies)
        {
            _dbConnectionsService = dbConnectionsService;
            _databaseConfiguration = databaseConfiguration;
            _objectDependencies = objectDependencies;
        }

        /// <summary>
        /// A new instance on each read, mapping the DBConnection schema to its dependent schemata
        /// from the dependency manager; only the delete calls use it.
        /// </summary>
        private ReferenceResolving PreloadReferences => new ReferenceResolving
        {
            UseDependentSchemata = true,
            DependentSchemata =
            {
                [TC.DBConnection.ClassSchema] = _objectDependencies.ForSchema<TC.DBConnection>()
            }
        };

        /// <summary>
        /// Reads all entries under the View right, with templates always denied access.
        /// </summary>
        public Task<SellenorList<DBConnection>> GetAllAsync(
            CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_dbConnectionsService.GetAll(parameters =>
            {
                parameters.AlwaysDenyAccess = HideTemplates;
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            }));
        }

        /// <summary>
        /// A template id is denied access just like an entry that fails the View right.
        /// </summary>
        public Task<DBConnection> GetAsync(long id,
            CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_dbConnectionsService.GetSingle(
                id,
                parameters =>
                {
                    parameters.AlwaysDenyAccess = HideTemplates;
                    parameters.AccessRight = AccessRightViewable.MemberSchema.View;
                }));
        }

        public Task<DBConnection> CreateAsync(DBConnection poco,
            CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_dbConnectionsService.CreateSingle(
                poco,
                parameters =>
                {
                    // Runs after the poco has been exported into the entity, so the duplicate
                    // check sees the new display name.
                    parameters.AfterEntityExport = connection =>
                    {
                        connection.DBContext.CheckForExistingEntity(
                            new SellenorDBField(TC.DBConnection.MemberSchema.DisplayName,
                                connection.DisplayName));
                    };
                }));
        }

        public Task<DBConnection> UpdateAsync(long id, DBConnection poco,
            CancellationToken cancellationToken = default)
        {
            var ret = _dbConnectionsService.UpdateSingle(
                id,
                poco,
                parameters =>
                {
                    parameters.AlwaysDenyAccess = HideTemplates;
                    parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                    parameters.AfterEntityExport = connection =>
                    {
                        // Passing the entry's own ObjectID, unlike on create, keeps the entry
                        // being updated out of the duplicate check.
                        connection.DBContext.CheckForExistingEntity(
                            new SellenorDBField(
                                TC.DBConnection.MemberSchema.DisplayName,
                                connection.DisplayName), connection.ObjectID);
                    };
                });
            // Invalidated after the update so the database configuration does not keep the old
            // connection data.
            _databaseConfiguration.Value.Invalidate();
            return Task.FromResult(ret);
        }

        /// <summary>
        /// Deletes several entries in one call; each goes through CheckOnDelete, the template
        /// denial, the Delete right and reference preloading.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,
            CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_dbConnectionsService.DeleteMulti(
                ids,
                parameters =>
                {
                    parameters.BeforeDelete = CheckOnDelete;
                    parameters.AlwaysDenyAccess = HideTemplates;
                    parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
                    parameters.ReferenceResolving = PreloadReferences;
                }));
        }

        /// <summary>
        /// Single-entry delete with the same hook, denial, right and preloading; no result is
        /// returned.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _dbConnectionsService.DeleteSingle(
                id,
                parameters =>
                {
                    parameters.BeforeDelete = CheckOnDelete;
                    parameters.AlwaysDenyAccess = HideTemplates;
                    parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
                    parameters.ReferenceResolving = PreloadReferences;
                });

            return Task.CompletedTask;
        }

        public Task<DBConnection> GetDatabaseConnectionTemplateMsSqlOleAsync(
            CancellationToken cancellationToken = default)
        {
            return Task.FromResult(
                GetDatabaseConnectionTemplateInternal(TC.Root.DatabaseType.MsSqlServerOle));
        }

        public Task<DBConnection> GetDatabaseConnectionTemplatePostgreSqlAsync(
            CancellationToken cancellationToken = default)
        {
            return Task.FromResult(
                GetDatabaseConnectionTemplateInternal(TC.Root.DatabaseType.PostgreSql));
        }

        /// <summary>
        /// Exports the poco into a newly created TC entity, resolves its connection through the
        /// database configuration, opens a database and checks the connection. Only a failure of
        /// CheckConnection is turned into a bad-request exception carrying the original message.
        /// The database is disposed when the using block ends.
        /// </summary>
        public Task TestDatabaseConnectionAsync(DBConnection poco, CancellationToken cancellationToken = default)
        {
            var exported = TC.Poco.Services.CreateEntity<TC.DBConnection>(null);
            MelvoRa.Gemini.Poco.Services.ExportToGeminiObject(poco, exported, null);
            using (var gemDB =
                (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)SellenorDBDatabaseDBServices.CreateDB(
                    DatabaseServices.GetConfigByConnection(
                        _databaseConfiguration.Value.GetDatabaseConnection(exported))))
            {
                gemDB.DB.DisplayName = "Test connection";
                try
                {
                    gemDB.DB.CheckConnection();
                }
                catch (Exception e)
                {
                    throw new ExceptionBadRequest("Database connection is invalid: " + e.Message);
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Both filters go into one selector, so the read asks for the entry that is a template and
        /// has the given database type; IgnoreObjectId is set on that read.
        /// </summary>
        private DBConnection GetDatabaseConnectionTemplateInternal(
            TC.Root.DatabaseType databaseType)
        {
            var selector = new SellenorDBSelector(true);
            selector.AddNode(
                SellenorDBFilter.F(TC.DBConnection.MemberSchema.IsTemplate, true));
            selector.AddNode(
                SellenorDBFilter.F(TC.DBConnection.MemberSchema.DBType, databaseType));

            return _dbConnectionsService.GetSingle(selector, parameters =>
            {
                parameters.IgnoreObjectId = true;
            });
        }

        /// <summary>
        /// Serves as the AlwaysDenyAccess predicate: true for template entries, denying them on
        /// reads, updates and deletes.
        /// </summary>
        private static bool HideTemplates(TC.DBConnection db)
        {
            return db.IsTemplate;
        }

        /// <summary>
        /// Blocks the delete while any relation holds data. For example, one set single relation
        /// and a collection of three give a count of 4 and an ExceptionPreconditionFailed naming
        /// that count.
        /// </summary>
        private static void CheckOnDelete(TC.DBConnection db)
        {
            var relatedCount = CountRelated(db);
            if (relatedCount != 0)
            {
                throw new ExceptionPreconditionFailed(
                    $"Could not delete database connetion '{db.DisplayName}'. It is referenced {relatedCount} time(s)");
            }
        }

        /// <summary>
        /// A set single relation adds 1, and a collection relation adds its item count. Elements
        /// not flagged IsRelationSE are skipped, and a null entity gives 0. The relations argument
        /// defaults to the schema's RelationElements.
        /// </summary>
        private static int CountRelated(SellenorDBEntity entity,
            IEnumerable<SellenorRFLSchemaElement> relations = null)
        {
            if (entity == null)
            {
                return 0;
            }

            relations ??= entity.Schema.RelationElements;
            var related = 0;
            foreach (SellenorRFLSchemaElement m in relations)
            {
                if (!m.IsRelationSE)
                {
                    continue;
                }

                if (m.IsSingleRelation)
                {
                    m.GetData(entity, out SellenorDBEntity o);
                    if (o != null)
                    {
                        ++related;
                    }
                }
                else
                {
                    m.GetData(entity, out SellenorDBEntityCollection c);
                    related += c.Count;
                }
            }

            return related;
        }
    }
}
