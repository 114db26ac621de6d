/*
 * Applies a tenant permission filter. It filters permission and schema sequences into lists,
 * adjusts an Access value for one schema element, checks a schema, and strips entries from one
 * role or from several. Use returns a bool for each schema.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using ObjAccess;
using static ObjAccess.Root;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
    public interface ITenantPermissionFilter
    {
        void CheckPermission(SellenorRFLSchema schema);
        List<Permission> Filter(IEnumerable<Permission> permissions);
        List<SellenorRFLSchema> Filter(IEnumerable<SellenorRFLSchema> schemas);
        Access Filter(SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement, Access acc);
        void RemoveFromRoles(IEnumerable<Role> roles);
        void RemoveFromRole(Role role);
        bool Use(SellenorRFLSchema s);
    }
}
