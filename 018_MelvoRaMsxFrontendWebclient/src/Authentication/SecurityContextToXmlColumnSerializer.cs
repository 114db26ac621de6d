/*
 * Keeps one tenant's security context as an encrypted XML string in the Data column of an
 * ObjAccess.SecurityContext row whose UniqueId equals the tenant id. Every public method works
 * through OpenDatabase. On first use it opens one database, starts a ReadCommitted transaction and
 * caches it in _openDb, so Exists, Reset, Load and Save on one instance all run inside that one
 * transaction. Load deserializes the matching row; when no row exists, it has the context provider
 * build a fresh context and writes it back through SaveInternal. Cleanup is the only place that
 * commits and closes the transaction, so it must come after the other calls.
 */
using System.Data;
using System.Diagnostics;
using System.Text;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using Microsoft.Extensions.Logging;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public sealed class SecurityContextToXmlColumnSerializer : ISecurityContextSerializer
{
    /// <summary>
    /// Copied to LockOnLoad when the database is opened, so it only affects the first OpenDatabase
    /// call after construction or Cleanup.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly bool _keepLock;
    private readonly string _allAccessPassword;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly INewContextProvider _newContextProvider;
    private readonly ILogger _logger;
    private readonly DatabaseConnection _databaseConnection;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private SellenorDBDatabaseDB _openDb;
    private readonly string _tenantId;

    public SecurityContextToXmlColumnSerializer(ILogger logger, DatabaseConnection databaseConnection, INewContextProvider prov, bool keepLock, string allAccessPassword, string tenantId)
    {
        _keepLock = keepLock;
        _allAccessPassword = allAccessPassword;
        _newContextProvider = prov;
        _logger = logger;
        _databaseConnection = databaseConnection;
        _tenantId = tenantId;
    }

    public bool Exists()
    {
        var ctx = OpenDatabase().CreateContext();
        var sel = new SellenorDBSelector(true);
        sel.AddNode(SellenorDBFilter.F(ObjAccess.SecurityContext.MemberSchema.UniqueId, _tenantId));
        ctx.LoadEntities(out SellenorDBCollection<ObjAccess.SecurityContext> data, sel);
        // Any nonzero count means the context exists, duplicates included.
        return data.Count != 0;
    }

    public bool NoIdOnObjectAccess()
    {
        return false;
    }

    public void Reset(IDataTransferOnReset? dataTransferOnReset)
    {
        var groupContext = OpenDatabase().CreateContext();
        var sel = new SellenorDBSelector(true);
        sel.AddNode(SellenorDBFilter.F(ObjAccess.SecurityContext.MemberSchema.UniqueId, _tenantId));
        groupContext.LoadEntities(out SellenorDBCollection<ObjAccess.SecurityContext> data, sel);
        if (data.Count == 0)
        {
            return;
        }

        // This should not happen, but just to be sure
        var error = false;
        if (data.Count > 1)
        {
            _logger.LogError("Found multiple objects with unique ID '{TenantId}' (READ). Backing up with counter.", _tenantId);
            error = true;
        }

        // Renaming moves every matching row aside, so the next lookup by tenant id finds nothing
        // and Load builds a new context. One row "T" becomes "Backup - T". Two rows become "Backup
        // (0) - T" and "Backup (1) - T", because count is post-incremented and used only when
        // duplicates exist.
        var count = 0;
        foreach (var ctx in data)
        {
            var add = error ? $" ({count++})" : string.Empty;
            ctx.UniqueId = $"Backup{add} - {ctx.UniqueId}";
            groupContext.UpdateEntity(ctx);
            // The row handed to the transfer is the renamed one, already queued with UpdateEntity
            // in the same context.
            dataTransferOnReset?.ReadFromSource(ctx, true);
        }
    }

    public SellenorDBContext Load(IDataTransferOnReset? dataTransferOnReset)
    {
        var ctx = OpenDatabase().CreateContext();
        var sel = new SellenorDBSelector(true);
        sel.AddNode(SellenorDBFilter.F(ObjAccess.SecurityContext.MemberSchema.UniqueId, _tenantId));
        ctx.LoadEntities(out SellenorDBCollection<ObjAccess.SecurityContext> data, sel);
        if (data.Count == 0)
        {
            _logger.LogInformation("Creating new security context.");
            return CreateNewContext(dataTransferOnReset);
        }

        // With duplicates the first row returned is used, and the error log names its ObjectID.
        var d = data[0];
        if (data.Count > 1)
        {
            _logger.LogError("Found multiple objects with unique ID '{TenantId}' (READ). Using ID {SecurityContextObjectID}.", _tenantId, d.ObjectID);
        }

        return SecurityContextHelper.CreateContextFromData(d, _allAccessPassword);
    }

    public void Save(SellenorDBContext ctx)
    {
        SaveInternal(ctx);
    }

    /// <summary>
    /// Commits before closing; if nothing was opened yet, there is nothing to commit and the call
    /// just returns.
    /// </summary>
    public void Cleanup()
    {
        if (_openDb == null)
        {
            return;
        }

        _openDb.Commit();
        _openDb.Close();
        _openDb = null;
    }

    public void PrepareSelector(SellenorDBSelector sel)
    {
    }

    private SellenorDBDatabaseDB OpenDatabase()
    {
        if (_openDb != null)
        {
            return _openDb;
        }

        // The database is configured with display name, locking and schema registration before
        // Open. The transaction starts right after Open, so every context created from it shares
        // that transaction.
        var cfg = DatabaseServices.GetConfigByConnection(_databaseConnection);
        var newDb = SellenorDBDatabaseDBServices.CreateDB(cfg);
        newDb.DisplayName = "Security context";
        newDb.LockOnLoad = _keepLock;
        Root.RegisterSchema(newDb.SchemaSet);
        newDb.Open();
        newDb.StartTransaction(IsolationLevel.ReadCommitted);
        _openDb = newDb;
        return newDb;
    }

    private void SaveInternal(SellenorDBContext contextIn)
    {
        var ctx = OpenDatabase().CreateContext();
        var filter = new SellenorDBSelector(true);
        filter.AddNode(SellenorDBFilter.F(ObjAccess.SecurityContext.MemberSchema.UniqueId, _tenantId));
        ctx.LoadEntities(out SellenorDBCollection<ObjAccess.SecurityContext> data, filter);
        ObjAccess.SecurityContext d;
        // With no row yet, a new entity carrying the tenant id is created; otherwise the first
        // match is overwritten, as in Load.
        if (data.Count == 0)
        {
            d = ctx.CreateInstance<ObjAccess.SecurityContext>();
            d.UniqueId = _tenantId;
        }
        else
        {
            d = data[0];
            if (data.Count > 1)
            {
                _logger.LogError("Found multiple objects with unique ID '{TenantId}' (WRITE). Using ID {SecurityContextObjectID}.", _tenantId, d.ObjectID);
            }
        }

        // Load passes the same _allAccessPassword to SecurityContextHelper.CreateContextFromData,
        // so the crypt password here and there stay paired.
        var options = new SellenorDBSerializerXML.Options
        {
            Encoding = Encoding.UTF8,
            CryptEngine = new SellenorDBCryptPassword(_allAccessPassword),
            SaveEmptyStrings = false,
            DateAsLocal = false
        };

        // The whole context goes into one string column; the update is queued in the open
        // transaction, which Cleanup commits.
        d.Data = SellenorDBSerializerXML.SerializeToString(contextIn, options);
        ctx.UpdateEntity(d);
    }

    private SellenorDBContext CreateNewContext(IDataTransferOnReset? dataTransferOnReset)
    {
        // The new context exists only in memory until SaveInternal stores it under the tenant id,
        // before it is returned.
        var ctx = SellenorDBDatabase.CreateMemoryContext();
        _newContextProvider.InitializeNewContext(dataTransferOnReset, ctx, true);
        SaveInternal(ctx);
        return ctx;
    }
}
