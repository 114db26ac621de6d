/*
 * Stores the security context in SQL tables and hands out database contexts over them. Load,
 * GetContextToCopyTo and Reset share one connection that is opened lazily in _openDb and already
 * inside a ReadCommitted transaction. Save and Cleanup commit that transaction. Exists and the
 * initial creation each use their own short-lived connection, which they commit or roll back and
 * then close. Callers are expected to Load first, then Save as needed, and finally Cleanup, which
 * closes the shared connection.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.WebClient;
using ObjAccess;
using static ObjAccess.Root;
using Microsoft.Extensions.Logging;
using MelvoRa.Gemini.Serializer.Db;
using System.Data;
using MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Each instance is bound to one connection, one tenant id and one set of lock and caching
    /// flags given at construction.
    /// </summary>
    public sealed class SecurityContextToSqlSerializer : ISecurityContextSerializer
    {
        private readonly ILogger _logger;
        private readonly DatabaseConnection _databaseConnection;
        /// <summary>
        /// Fills a fresh database with initial content when Load finds no roles; may be null, in
        /// which case the new database only gets whatever the empty context writes.
        /// </summary>
        private readonly INewContextProvider _prov;
        private readonly string _tenantId;
        private readonly string _allAccessPassword;
        /// <summary>
        /// Passed to every SellenorDBContext.Create call in this class.
        /// </summary>
        private readonly bool _cacheLoads;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool _keepLock;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly INewContextProvider _newContextProvider;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorDBDatabaseDB _openDb;

        public SecurityContextToSqlSerializer(DatabaseConnection databaseConnection,
                                               INewContextProvider prov, bool keepLock,
                                               string tenantId, string allAccessPassword, bool cacheLoads)
        {
            _databaseConnection = databaseConnection;
            _prov = prov;
            _keepLock = keepLock;
            _tenantId = tenantId;
            _allAccessPassword = allAccessPassword;
            _cacheLoads = cacheLoads;
        }

        /// <summary>
        /// Opens at most one shared connection per instance between Cleanup calls; the first caller
        /// creates it and later callers get the same object.
        /// </summary>
        private SellenorDBDatabaseDB OpenDatabase()
        {
            if (_openDb == null)
            {
                _openDb = OpenDatabaseNoCache();
            }
            return _openDb;
        }

        /// <summary>
        /// Every call returns a new open connection with a transaction already started, so the
        /// caller must Commit or Rollback it and Close it.
        /// </summary>
        private SellenorDBDatabaseDB OpenDatabaseNoCache()
        {
            var db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(_databaseConnection));
            db.DisplayName = "Security context";
            db.LockOnLoad = _keepLock;
            Root.RegisterSchema(db.SchemaSet);
            db.Open();
            db.StartTransaction(IsolationLevel.ReadCommitted);
            return db;
        }

        /// <summary>
        /// Runs on its own connection so the initial data is committed and visible before Load
        /// opens the shared connection; on any failure it rolls back, closes and rethrows. Unlike
        /// Save, it writes with resetToUnchanged set to true.
        /// </summary>
        private void CreateNewContext(IDataTransferOnReset dataTransferOnReset)
        {
            SellenorDBDatabaseDB db = null;
            try
            {
                db = OpenDatabaseNoCache();
                var ctx = CreateContext(db);
                _prov?.InitializeNewContext(dataTransferOnReset, ctx, false);
                ctx.UpdateChangedEntities(resetToUnchanged: true);
            }
            catch (Exception)
            {
                db?.Rollback();
                db?.Close();
                throw;
            }
            db.Commit();
            db.Close();
        }

        /// <summary>
        /// New entities keep the unsaved id until their row is inserted; the table gives the id.
        /// </summary>
        private SellenorDBContext CreateContext(SellenorDBDatabaseDB db)
        {
            var context = SellenorDBContext.Create(db, _cacheLoads);
            context.IdManagerProvider = new SellenorDBIdManagerKeepUnsavedId.Provider();
            return context;
        }

        /// <summary>
        /// Uses the shared connection, so anything written through this context is committed by
        /// Save or Cleanup.
        /// </summary>
        internal SellenorDBContext GetContextToCopyTo()
        {
            return CreateContext(OpenDatabase());
        }

        /// <summary>
        /// Probes for at least one Role row with Limit 1; the probe connection is always rolled
        /// back and closed, whether the check returns or throws.
        /// </summary>
        public bool Exists()
        {
            SellenorDBDatabaseDB db = null;
            var ctx = default(SellenorDBContext);
            try
            {
                db = OpenDatabaseNoCache();
                ctx = SellenorDBContext.Create(db, _cacheLoads);
                var sel = new SellenorDBSelector(true) { Limit = 1 };
                var roles = default(SellenorDBCollection<Role>);
                ctx.LoadEntities(out roles, sel);
                return roles.Count != 0;
            }
            finally
            {
                db?.Rollback();
                db?.Close();
            }
        }

        /// <summary>
        /// Always returns true for this serializer.
        /// </summary>
        public bool NoIdOnObjectAccess()
        {
            return true;
        }

        /// <summary>
        /// Loads every table listed in TableSchemasOac and serializes them to password-encrypted
        /// UTF-8 XML before anything changes. It then lets dataTransferOnReset read from the loaded
        /// context, stores the XML as a backup SecurityContext entity, and deletes all rows of
        /// those schemas. All of this runs in the shared transaction, which is committed at the end
        /// or rolled back if any step throws.
        /// </summary>
        public void Reset(IDataTransferOnReset dataTransferOnReset)
        {
            SellenorDBDatabaseDB db = null;
            try
            {
                db = OpenDatabase();
                var context = SellenorDBContext.Create(db, _cacheLoads);
                foreach (var schema in UpdateConstants.TableSchemasOac)
                {
                    context.LoadEntitiesBySchema(schema);
                }
                var options = new SellenorDBSerializerXML.Options
                {
                    Encoding = System.Text.Encoding.UTF8,
                    CryptEngine = new SellenorDBCryptPassword(this._allAccessPassword),
                    SaveEmptyStrings = false,
                    DateAsLocal = false
                };
                // The snapshot is taken before ReadFromSource and before the deletes, so the
                // backup holds the data as it was loaded.
                var xmlString = SellenorDBSerializerXML.SerializeToString(context, options);
                if (dataTransferOnReset != null)
                {
                    dataTransferOnReset.ReadFromSource(context, false);
                }
                var securityContext = Contexts.CreateInstance<ObjAccess.SecurityContext>(context);
                // For tenant id "t1" the backup is stored as "Backup - t1".
                securityContext.UniqueId = "Backup - " + _tenantId;
                securityContext.Data = xmlString;
                context.UpdateEntity(securityContext);
                foreach (var schema in UpdateConstants.TableSchemasOac)
                {
                    db.Delete(schema, new SellenorDBSelector(true));
                }
            }
            catch (Exception)
            {
                db?.Rollback();
                throw;
            }
            db.Commit();
        }

        /// <summary>
        /// When no role exists yet, the initial content is created and committed first; the
        /// returned context then reads through the shared connection.
        /// </summary>
        public SellenorDBContext Load(IDataTransferOnReset dataTransferOnReset)
        {
            if (!Exists())
            {
                CreateNewContext(dataTransferOnReset);
            }
            return CreateContext(OpenDatabase());
        }

        /// <summary>
        /// Writes changed entities without resetting their change state and commits the shared
        /// transaction, so Load or GetContextToCopyTo must have opened it first.
        /// </summary>
        public void Save(SellenorDBContext ctx)
        {
            ctx.UpdateChangedEntities(resetToUnchanged: false);
            _openDb.Commit();
        }

        /// <summary>
        /// Null-safe if nothing was opened; clearing the field makes the next OpenDatabase open a
        /// fresh connection.
        /// </summary>
        public void Cleanup()
        {
            _openDb?.Commit();
            _openDb?.Close();
            _openDb = null;
        }

        /// <summary>
        /// Rewrites the selector's filter in place through the database services before it is used.
        /// </summary>
        public void PrepareSelector(SellenorDBSelector sel)
        {
            SellenorDBDatabaseDBServices.ReplaceSearchPatterns(sel?.Filter);
        }
    }

}
