using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;

namespace MelvoRa.Msx.Frontend.Webclient.Administration;

/// <inheritdoc />
public class TenantManagerBulkLoaderFactory : ITenantManagerBulkLoaderFactory
{
  private readonly ITenantDependencyManager _dependencyManagerTnt;
  
  public TenantManagerBulkLoaderFactory(ITenantDependencyManager dependencyManagerTnt)
  {
    _dependencyManagerTnt = dependencyManagerTnt;
  }

  /// <summary>
  /// Configures a BulkLoader to load the objects contained in one TNTincl.DLL file
  /// TNT.Tenant -> dependencies, TNT.Server, TNT.MasterConfig
  /// </summary>
  public BulkLoaderDatabase CreateForTenant()
  {
    // Only the tenant schema gets its dependency set from the tenant dependency manager; server
    // and master config are added plainly after it.
    var bulkLoaderDatabase = new BulkLoaderDatabase()
    {
      Dependencies = {[TNT.Tenant.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.Tenant>()}
    };

    bulkLoaderDatabase.Add(TNT.Server.ClassSchema);
    bulkLoaderDatabase.Add(TNT.MasterConfig.ClassSchema);

    return bulkLoaderDatabase;
  }
  
  
  /// <summary>
  /// Configures a <see cref="BulkLoaderDatabase"/> to load a collection of not-so-complex, tenant-related objects:
  /// TNT.Server, TNT.DatabaseConnectionTenant, TNT.ConfigLimits, TNT.SmtpConnection (the last three not in compact view mode),
  /// TNT.ServerDeploymentState, TNT.DirectoryConnection(AD|Azure|LDIF), TNT.LdifExportConfig, TNT.LdifCustomProperty,
  /// TNT.LdifRegexReplaceAction, TNT.MasterConfig, TNT.ServerConfig, TNT.UserRequestSettings
  /// </summary>
  public BulkLoaderDatabase CreateForTenants(List<long>? tenantIds = null, ViewMode viewMode = ViewMode.Detailed)
  {
    var bulkLoaderDatabase = new BulkLoaderDatabase();
    bulkLoaderDatabase.Add(TNT.Server.ClassSchema);

    // Compact view leaves out database connections, config limits and SMTP connections, so callers
    // in that mode must not expect those objects.
    if (!viewMode.IsCompact())
    {
      bulkLoaderDatabase.Add(TNT.DatabaseConnectionTenant.ClassSchema);
      bulkLoaderDatabase.Add(TNT.ConfigLimits.ClassSchema);
      bulkLoaderDatabase.Add(TNT.SmtpConnection.ClassSchema);
    }

    // A null or empty tenant list gives a null selector, so deployment states of every tenant are
    // loaded; otherwise only those matching one of the ids.
    bulkLoaderDatabase.Add(TNT.ServerDeploymentState.ClassSchema, CreatePagingSelector(tenantIds, TNT.ServerDeploymentState.MemberSchema.Tenant));
    bulkLoaderDatabase.Add(TNT.DirectoryConnectionAD.ClassSchema);
    bulkLoaderDatabase.Add(TNT.DirectoryConnectionAzure.ClassSchema);
    bulkLoaderDatabase.Add(TNT.DirectoryConnectionLDIF.ClassSchema);
    bulkLoaderDatabase.Add(TNT.LdifExportConfig.ClassSchema);
    bulkLoaderDatabase.Add(TNT.LdifCustomProperty.ClassSchema);
    bulkLoaderDatabase.Add(TNT.LdifRegexReplaceAction.ClassSchema);

    // Master config, server config and user request settings are loaded in both view modes.
    bulkLoaderDatabase.Add(TNT.MasterConfig.ClassSchema);
    bulkLoaderDatabase.Add(TNT.ServerConfig.ClassSchema);
    bulkLoaderDatabase.Add(TNT.UserRequestSettings.ClassSchema);

    return bulkLoaderDatabase;
  }

  /// <summary>
  /// Configures a <see cref="BulkLoaderDatabase"/> to load the (sever-related) tenant instances available
  /// </summary>
  public BulkLoaderDatabase CreateForServers(List<long>? serverIds = null)
  {
    var bulkLoaderDatabase = new BulkLoaderDatabase();

    // Deployment states are narrowed to the given servers; with no ids or an empty list every
    // server's states are loaded.
    bulkLoaderDatabase.Add(TNT.ServerDeploymentState.ClassSchema, CreatePagingSelector(serverIds, TNT.ServerDeploymentState.MemberSchema.Server));
    bulkLoaderDatabase.Add(TNT.Tenant.ClassSchema);
    bulkLoaderDatabase.Add(TNT.ServerConfig.ClassSchema);
    bulkLoaderDatabase.Add(TNT.DatabaseConnectionTenant.ClassSchema);
    bulkLoaderDatabase.Add(TNT.DirectoryConnectionAD.ClassSchema);
    bulkLoaderDatabase.Add(TNT.DirectoryConnectionAzure.ClassSchema);
    bulkLoaderDatabase.Add(TNT.DirectoryConnectionLDIF.ClassSchema);
    bulkLoaderDatabase.Add(TNT.SmtpConnection.ClassSchema);

    return bulkLoaderDatabase;
  }

  /// <summary>
  /// Creates a <see cref="SellenorDBSelector"/> for paging a list of long values
  /// Can be used on TNT.ServerDeploymentState to ensure the server side GC gets only tenants relevant to the caller
  /// </summary>
  private static SellenorDBSelector? CreatePagingSelector(List<long>? ids, SellenorRFLSchemaElement se)
  {
    // Null or empty means no filtering; returning an Or selector with no nodes is avoided here.
    if (ids == null || ids.Count == 0)
    {
      return null;
    }

    // The filters are joined with Or, so ids 3 and 7 match entries whose member equals 3 or 7.
    var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
    selector.AddNodes(ids.Select(id => se.CreateFilter(id)));
    return selector;
  }
}
