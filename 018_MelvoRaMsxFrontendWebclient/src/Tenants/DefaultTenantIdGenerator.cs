/*
 * Builds a tenant-scoped id by joining a tenant name and the given number with a '#' separator.
 */
using System;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
    public class DefaultTenantIdGenerator : ITenantIdGenerator
    {
        public string GenerateId(Tenant tenant, long geminiId)
        {
            if (tenant == null)
            {
                throw new ArgumentNullException(nameof(tenant));
            }

            // Falls back to Identifier when UniqueLogName is null or empty; e.g. Identifier "t1"
            // and id 42 give "t1#42".
            var tenantName = string.IsNullOrEmpty(tenant.UniqueLogName)
                ? tenant.Identifier
                : tenant.UniqueLogName;

            return $"{tenantName}#{geminiId}";
        }
    }
}
