/*
 * Allow list for master tokens: Use admits schemas with the tenant prefix plus six named schemas,
 * and the base filter acts on that answer.
 */
using MelvoRa.Gemini;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
  internal sealed class MasterPermissionFilter : TenantPermissionFilter
  {
    internal MasterPermissionFilter(bool ignoreIfForeign)
      : base(ignoreIfForeign)
    {
    }

    public override bool Use(SellenorRFLSchema s)
    {
      // The prefix match ignores case. The six named schemas are compared by reference, so every
      // other schema returns false.
      return s.ClassName.StartsWith("Perm_TNT_", System.StringComparison.InvariantCultureIgnoreCase) ||
             s == Perm_Role.ClassSchema ||
             s == Perm_LiveData.ClassSchema ||
             s == Perm_ServerAdmin.ClassSchema ||
             s == Perm_Statistics.ClassSchema ||
             s == Perm_DBSchema_Task.ClassSchema ||
             s == Perm_AdminQuarantine.ClassSchema;
    }
  }
}
