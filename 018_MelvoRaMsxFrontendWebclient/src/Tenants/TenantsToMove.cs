/*
 * Gathers tenants with the server names attached to each, keeping one entry per tenant identifier
 * in first-added order. Enumeration yields these entries.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants;

public class TenantsToMove : IEnumerable<ServersPerTenant>
{
    public IEnumerator<ServersPerTenant> GetEnumerator()
    {
        return _tenants.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _tenants.GetEnumerator();
    }

    private readonly List<ServersPerTenant> _tenants = new ();

    public void Add(Tenant tenant, string serverName)
    {
        // Linear search by Identifier; for example, Add(A, "s1") then Add(A, "s2") gives one entry
        // for A holding both names.
        var tenantToMove = _tenants.FirstOrDefault(ttm => ttm.Tenant.Identifier == tenant.Identifier);

        if (tenantToMove == null)
        {
            tenantToMove = new ServersPerTenant(tenant);
            _tenants.Add(tenantToMove);
        }
        
        tenantToMove.ServerNames.Add(serverName);
    }
}
