/*
 * Resolves a tenant's directory connection by checking AD, then Azure, then LDIF, and returns the
 * first one that is set. If several are set, AD wins; if none is set, a server error naming the
 * tenant is thrown.
 */
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
	public static class TenantExtensions
	{
		public static TNT.DirectoryConnection GetDirectoryConnection(this TNT.Tenant tenant)
		{
			if (tenant.DirectoryAD != null)
			{
				return tenant.DirectoryAD;
			}
			if (tenant.DirectoryAzure != null)
			{
				return tenant.DirectoryAzure;
			}
			if (tenant.DirectoryLDIF != null)
			{
				return tenant.DirectoryLDIF;
			}
			throw new ExceptionServerError("Missing directory configuration for tenant '" + tenant.DisplayName + "'");
		}
	}
}
