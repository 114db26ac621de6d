using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Logging;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;

namespace MelvoRa.Msx.Frontend.Webclient.Processing
{
    /// <summary>
    /// Database Implementation Of the EntityProcessor
    /// </summary>
    public class EntityProcessorDatabase : IEntityProcessor, IDisposable
    {
        #region Fields

        private SellenorDBDatabaseDB _database;
        private SellenorDBContext _context;
        private readonly ConfigData.ConfigData _backupConfig;

        #endregion
        #region Properties

        public SellenorDuration Timeout { get; set; } = SellenorDuration.FromSeconds(5);

        #endregion
        /// <summary>
        /// EntityProcessor Database c'tor
        /// </summary>
        public EntityProcessorDatabase(string displayname, MelvoRa.Gemini.ToolConfiguration.DatabaseConnection connection, string tenantId, string postfix, RegistrationMethods registrationMethods, bool openTransaction = true)
        {
            // The database is built from the connection before the backup config and schemas,
            // since schema registration and the transaction need it.
            SellenorDBDatabaseDBConfig cfg = DatabaseServices.GetConfigByConnection(connection);
            _database = SellenorDBDatabaseDBServices.CreateDB(cfg);

            _backupConfig = ConfigData.ConfigData.CreateForTenant(connection, displayname, tenantId, postfix);
            registrationMethods?.RegisterSchema(_database.SchemaSet);
            // The base entity schema is always registered, even when no registration methods are
            // given.
            _database.SchemaSet.RegisterSchema(SellenorDBEntity.ClassSchema);
            if (openTransaction)
            {
                // RepeatableRead keeps rows read in this processor stable until commit or
                // rollback; with openTransaction false each call works without a transaction.
                _database.StartTransaction(IsolationLevel.RepeatableRead);
            }
            // The context is created after the transaction starts, so its loads and updates run
            // inside it.
            _context = _database.CreateContext();
        }

        /// <summary>
        /// Dispose checks for an active transaction on dispose
        /// If there is an active transaction a rollback will be done because a clean rollback is better then implicit Client Timeout Results
        /// </summary>
        public void Dispose()
        {
            // If there is a transaction open and we call Dispose() on EntityProcessor without commit, rollback the transaction
            if (_database.IsTransaction)
            {
                // Uncommitted changes are discarded on Dispose rather than left to a client-side
                // timeout.
                LegacyLogger.LogDebug(GetType().Name, "Configuration changes were not committed! Rolling back.");
                _database.Rollback();
            }

            // The null check comes after _database was already used above.
            _database?.Close();
        }

        /// <summary>
        /// Returns the entity from the database with the specified ID, which is of the specified schema
        /// </summary>
        public SellenorDBEntity GetEntityByID(SellenorRFLSchema schema, long id, ReferenceResolving p)
        {
            // The reference-resolving argument is not used by this implementation.
            return _context.LoadEntityByID(schema, id);
        }

        /// <summary>
        /// Returns a SellenorDBEntityCollection containing the entities from the database that match the schema and the selector
        ///</summary>
        public SellenorDBEntityCollection GetEntities(SellenorRFLSchema schema, SellenorDBSelector selector, ReferenceResolving p)
        {
            return _context.LoadEntitiesBySchema(schema, selector, true);
        }

        public int LoadEntities<T>(out SellenorDBCollection<T> col, SellenorDBSelector selector, ReferenceResolving p) where T : SellenorDBEntity, new()
        {
            col = new SellenorDBCollection<T>(GetEntities(new T().Schema, selector, p));
            return col.Count;
        }

        /// <summary>
        /// Commits a SellenorDBEntity to the database
        /// </summary>
        public SingleEntityProcessingResult UpdateEntity(SellenorDBEntity entity)
        {
            // Updates through the entity's own context, which may differ from this processor's
            // context.
            entity.DBContext.UpdateEntity(entity);
            return new SingleEntityProcessingResult { Entity = entity };
        }

        public MultipleEntityProcessingResult DeleteEntities(SellenorRFLSchema schema, SellenorDBSelector sel)
        {
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // The matching entities are loaded before the delete, since they can no longer be
                // read afterwards; they form the returned success list.
                var deletedEntities = _context.LoadEntitiesBySchema(schema, sel, false);
                _database.Delete(schema, sel);

                var result = new MultipleEntityProcessingResult();
                result.SuccessEntities.AddRange(deletedEntities);
                return result;
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        public bool Backup()
        {
            // A separate context with all schemata cached is used so the backup does not touch the
            // working context's cache.
            SellenorDBContext context = _database.CreateContext();
            context.CacheAllSchemata(true);
            string msg;
            // A failed backup throws instead of returning false, so a false return value never
            // occurs.
            if (!_backupConfig.Backup(context, Timeout, null, out msg))
            {
                LegacyLogger.LogError(GetType().Name, msg + " Throwing exception.");
                throw new ExceptionServerError(GetType().Name, msg);
            }

            return true;
        }
        #region Database Interface
        /// <summary>
        /// Creates a new context on the database
        /// </summary>
        /// <returns>the new database context</returns>
        internal SellenorDBContext StartTransaction()
        {
            // Despite its name this only creates a new context; the transaction is opened in the
            // constructor.
            return _database.CreateContext();
        }

        /// <summary>
        /// Returns true if there is currently an open transaction
        /// </summary>
        internal bool IsTransaction()
        {
            return _database.IsTransaction;
        }

        /// <summary>
        /// Commits the current transaction
        /// </summary>
        internal void CommitTransaction()
        {
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                _database.Commit();
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Checks the availability of data in the given tables inside the tenant
        ///</summary>
        /// <returns>True if any of the tables contains data</returns>
        internal bool IsDataAvailable(IEnumerable<SellenorRFLSchema> tableSchemata)
        {
            // The same selector is reused for every table; the loop stops at the first non-empty
            // table, and an empty schema list gives false.
            SellenorDBSelector sel = new SellenorDBSelector(true);
            foreach (var schema in tableSchemata)
            {
                if (_database.Count(schema, sel) != 0)
                    return true;
            }

            return false;
        }
        #endregion
    }
}
