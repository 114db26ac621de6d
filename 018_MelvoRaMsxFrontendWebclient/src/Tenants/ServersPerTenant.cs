/*
 * Pairs a tenant with a list of server names that callers fill after construction.
 */
using System.Collections.Generic;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants;

public class ServersPerTenant
{
	public List<string> ServerNames { get; } = new List<string>();


	public Tenant Tenant { get; }

	public ServersPerTenant(Tenant tenant)
	{
		Tenant = tenant;
	}
}
