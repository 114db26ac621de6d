/*
 * Restricts server tokens to exactly two permission schemas, Perm_Role and Perm_ConfigData,
 * compared by reference; the base filter rejects all others.
 */
using MelvoRa.Gemini;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
  internal sealed class ServerPermissionFilter : TenantPermissionFilter
  {
    internal ServerPermissionFilter(bool ignoreIfForeign)
      : base(ignoreIfForeign)
    {
    }

    public override bool Use(SellenorRFLSchema s)
    {
      return s == Perm_Role.ClassSchema || s == Perm_ConfigData.ClassSchema;
    }
  }
}
