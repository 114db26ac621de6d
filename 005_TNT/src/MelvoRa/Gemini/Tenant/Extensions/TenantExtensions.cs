/*
 * Helpers on tenants: pick a tenant's directory connection, test a domain against its login
 * domains, and filter tenant sequences. The flag UseAssignedDomainsForLogin decides which list
 * counts as login domains, AssignedDomains when set and LoginDomains otherwise. IsLoginDomain
 * needs a whole entry to match, while IsPartOfLoginDomain, and WhereLoginDomainContains built on
 * it, accept a substring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TNT;

namespace MelvoRa.Gemini.Tenant.Extensions
{
    public static class TenantExtensions
    {
        public static DirectoryConnection GetDirectoryConnection(this TNT.Tenant tenant)
        {
            // The check order sets the priority: AD before Azure, Azure before LDIF, and null when
            // none is set.
            if (tenant.DirectoryAD != null) return tenant.DirectoryAD;
            if (tenant.DirectoryAzure != null) return tenant.DirectoryAzure;
            if (tenant.DirectoryLDIF != null) return tenant.DirectoryLDIF;

            return null;
        }

        public static bool IsLoginDomain(this TNT.Tenant tenant, string domain)
        {
            if (tenant.UseAssignedDomainsForLogin)
            {
                // A whole entry must equal the domain, ignoring case; a fragment of an entry does
                // not match here.
                if (tenant.AssignedDomains.AsArray().Contains(domain, StringComparer.InvariantCultureIgnoreCase))
                {
                    return true;
                }

                return false;
            }

            if (tenant.LoginDomains.AsArray().Contains(domain, StringComparer.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        public static bool IsPartOfLoginDomain(this TNT.Tenant tenant, string domain)
        {
            // Substring test ignoring case: with entries "abc" and "xy", the domain "B" matches
            // through "abc".
            return (tenant.UseAssignedDomainsForLogin ? tenant.AssignedDomains : tenant.LoginDomains)
                .Any(x => x.Contains(domain, StringComparison.InvariantCultureIgnoreCase));
        }

        public static IEnumerable<TNT.Tenant> FilterActiveDirectoryTenants(this IEnumerable<TNT.Tenant> tenants)
        {
            // Keeps only tenants that have an AD directory set.
            return tenants.Where(tenant => tenant.DirectoryAD != null);
        }

        public static IEnumerable<TNT.Tenant> WhereLoginDomainContains(this IEnumerable<TNT.Tenant> tenants, string domain)
        {
            return tenants.Where(tenant => tenant.IsPartOfLoginDomain(domain));
        }
    }
}
