using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication.Impersonation;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Hands out security contexts either read-only or holding a lock.
    /// </summary>
    public interface ISecurityContextManager
    {
        /// <summary>
        /// Gets a read access security context on a tenant based on tokentype:
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        ISecurityContext GetSecurityContextReadOnly(User user);
        /// <summary>
        /// Gets a read access security context on a tenant object
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        ISecurityContext GetSecurityContextReadOnly(string tenantId, TokenType type);
        /// <summary>
        /// Gets a security context on a server/master config based on tokentype:
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        /// <exception cref="AccessDeniedException"></exception>
        ISecurityContext GetSecurityContextKeepLock(User user);
        /// <summary>
        /// Gets a security context on a tenant object
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        ISecurityContext GetSecurityContextKeepLock(string tenantId, TokenType type);
        /// <summary>
        /// Loops through all tenant configurations and updates the currently configured data for
        /// the tenants (needs to be called after m3 rebuild).
        /// </summary>
        void SecurityContextAutomaticUpdate();
    }
}
