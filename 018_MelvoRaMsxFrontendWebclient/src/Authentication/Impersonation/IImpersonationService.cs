/*
 * Lists the configuration names of tenants available for impersonation, and impersonates one
 * tenant by id, returning a processing token.
 */
using MelvoRa.Msx.Frontend.Webclient.Administration;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Impersonation
{
    public interface IImpersonationService
    {
        IEnumerable<ConfigurationName> GetTenantsToImpersonate();
        ConfigurationProcessingToken ImpersonateTenant(string tenantId);
    }
}
