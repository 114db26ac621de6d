/*
 * Creates a WorkingClient for the current tenant and provides a setter for the primary server
 * names.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Remoting
{
    public interface IWorkingClientForCurrentTenantFactory
    {
        void SetPrimaryServerNames(IEnumerable<string> serverNames);

        WorkingClient Create();
    }
}
