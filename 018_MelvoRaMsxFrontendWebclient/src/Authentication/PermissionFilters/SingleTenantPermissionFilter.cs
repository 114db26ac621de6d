/*
 * Filter for single-tenant mode: Use drops tenant-prefixed schemas and Perm_UserLicensing, and one
 * element rule always denies ServerAdmin's StartUpdate.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
  internal sealed class SingleTenantPermissionFilter : TenantPermissionFilter
  {
    internal SingleTenantPermissionFilter()
      : base(false)
    {
      // Copies the shared rule into this instance's list. Base Filter then returns Denied for that
      // pair, and role cleanup sets it to Denied.
      FilterItems.AddRange(AlwaysUsedFilters);
    }

    public override bool Use(SellenorRFLSchema s)
    {
      return !s.ClassName.StartsWith("Perm_TNT_", System.StringComparison.InvariantCultureIgnoreCase) &&
             s != Perm_UserLicensing.ClassSchema;
    }

    private static readonly List<SchemaToFilter> AlwaysUsedFilters = new()
    {
      new(Perm_ServerAdmin.ClassSchema, Perm_ServerAdmin.MemberSchema.StartUpdate),
    };
  }
}
