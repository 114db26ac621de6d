using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Resolves the tenant of the current request and its master config and server.
    /// </summary>
    public interface ICurrentTenantService
    {
        /// <summary>
        /// Gets tenant object with settings for tenant
        /// </summary>
        /// <returns></returns>
        Tenant GetTenant();
        /// <summary>
        /// Gets current master config (global, tenant, server, or single)
        /// </summary>
        /// <returns>The current <see cref="MasterConfig"/> from the tenant's settings</returns>
        MasterConfig GetCurrentMasterConfig();
        /// <summary>
        /// Gets current server (global, tenant, server, or single)
        /// </summary>
        /// <returns>The current <see cref="Server"/> from the tenant's settings</returns>
        Server GetCurrentServer();
    }
}
