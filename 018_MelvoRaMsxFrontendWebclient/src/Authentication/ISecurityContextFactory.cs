using MelvoRa.Gemini;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Creates security contexts for each level; keepLock sets whether the context holds its lock.
    /// </summary>
    public interface ISecurityContextFactory
    {
        /// <summary>
        /// Create access to information about all configurations.
        /// </summary>
        /// <param name="keepLock">Keep lock or not.</param>
        /// <returns>The access object.</returns>
        ISecurityContext CreateForSingleTenant(bool keepLock);
        /// <summary>
        /// Create access to permissions for Master level and above.
        /// </summary>
        /// <param name="keepLock">Keep lock or not.</param>
        /// <returns>The access object.</returns>
        ISecurityContext CreateForMaster(bool keepLock);
        /// <summary>
        /// Create access to permissions for Tenant level and above.
        /// </summary>
        /// <param name="keepLock">Keep lock or not.</param>
        /// <param name="tenantId">The tenant id (null for a normal search mask request).</param>
        /// <param name="cacheLoads">Indicates if security context may cache loads (required for performance reasons).</param>
        /// <returns>The access object.</returns>
        ISecurityContext CreateForTenant(bool keepLock, string tenantId, bool cacheLoads);
        /// <summary>
        /// Create access to permissions for Config level.
        /// </summary>
        /// <param name="keepLock">Keep lock or not.</param>
        /// <param name="tenantId">The tenant id.</param>
        /// <returns>The access object.</returns>
        ISecurityContext CreateForConfig(bool keepLock, string tenantId);
        /// <summary>
        /// Create access to permissions for Server level.
        /// </summary>
        /// <param name="keepLock">Keep lock or not.</param>
        /// <param name="tenantId">The tenant id.</param>
        /// <returns>The access object.</returns>
        ISecurityContext CreateForServer(bool keepLock, string tenantId);
    }
}
