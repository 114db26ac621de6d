/*
 * Produces BulkLoaderDatabase instances three ways: without arguments, scoped by optional tenant
 * ids and a view mode, or scoped by optional server ids.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;

namespace MelvoRa.Msx.Frontend.Webclient.Administration
{
    public interface ITenantManagerBulkLoaderFactory
    {
        BulkLoaderDatabase CreateForTenant();
        BulkLoaderDatabase CreateForTenants(List<long> tenantIds = null, ViewMode viewMode = ViewMode.Detailed);
        BulkLoaderDatabase CreateForServers(List<long> serverIds = null);
    }
}
