using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using System.Collections.Generic;
using TC;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
    /// <summary>
    /// This service aggregates all logic around the tenant deployment.
    /// </summary>
    public interface ITenantDeploymentService
    {
        /// <summary>
        /// Deploy the tenant data to the tool server defined in the tenant data.
        /// </summary>
        /// <param name="server">The server to deploy on.</param>
        /// <param name="tenantIds">The tenants to deploy.</param>
        /// <returns>The result if the deployment.</returns>
        DeploymentResult DeployTenantsToServer(Server server, IEnumerable<long> tenantIds);

        /// <summary>
        /// Removes tenants data from the server.
        /// </summary>
        /// <param name="server">Server to remove the tenants from.</param>
        /// <param name="tenantIds">Tenants to remove.</param>
        /// <param name="ignoreFailingSendconfig">If this is true then we will also cleanup the server if the send config server operation fails.</param>
        /// <param name="report">A report to attach generated messages onto.</param>
        /// <param name="tenants">Parameter to return a dictionary of cleaned up tenants.</param>
        DeploymentResult UndeployTenantsFromServer(Server server, IEnumerable<long> tenantIds, bool ignoreFailingSendconfig, TenantsToMove tenants, IReport report);

        /// <summary>
        /// Moves any tenant quarantine entries from the server context to the tenant context.
        /// </summary>
        /// <param name="tenants">Tenants to which to move them.</param>
        /// <param name="server">Server from which to move it.</param>
        /// <param name="report">A report to attach generated messages onto.</param>
        void MoveVacantTenantQuarantineEntries(IEnumerable<Tenant> tenants, Server server, IReport report);

        /// <summary>
        /// Removes all tenant base data from the given server.
        /// </summary>
        /// <param name="server">Server to clean.</param>
        /// <param name="report">A report to attach generated messages onto.</param>
        void RemoveAllTenantsFromServerConfig(Server server, IReport report);

        /// <summary>
        /// Moves the tenant quarantine information to the tenant configuration.
        /// </summary>
        /// <param name="tenants">The tenants for that the quarantine should be moved.</param>
        /// <param name="report">A report to attach generated messages onto.</param>
        void MoveTenantQuarantineEntries(TenantsToMove tenants, IReport report);
    }
}
