using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using TC;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers
{
    /// <summary>
    /// Provides IPwdMgmtProcessor instances in two ways. The read-only variant looks the manager up
    /// by tenant and returns the tenant's password manager id through an out parameter. The
    /// per-user variant checks the user's license. Remoting is off by default and the tenant
    /// parameter is optional.
    /// </summary>
    public interface IPasswordManagerProcessorFactory
    {
        /// <summary>
        /// Gets Password manager processor
        /// </summary>
        /// <param name="displayName">PWD- Display name</param>
        /// <param name="pwdMgrId">Password manager Configuration</param>
        /// <param name="tenantPwdMgrId">PWDMGMT configuration</param>
        IPwdMgmtProcessor GetPasswordManagerProcessorReadOnlyByTenant(string displayName, string pwdMgrId, out string tenantPwdMgrId);

        /// <summary>
        /// Gets Password manager processor
        /// </summary>
        /// <param name="user">User is checked if pwdmgmt license is valid</param>
        /// <param name="ctx">Database closed</param>
        /// <param name="pwdMgrId">Configuration</param>
        /// <param name="needsRemoting">Needs remoting for configured profile and tenant</param>
        /// <param name="tenant">The current tenant</param>
        IPwdMgmtProcessor GetPasswordManagerProcessor(User user, SellenorDBContext ctx, string pwdMgrId, bool needsRemoting = false, Tenant tenant = null);
    }
}
