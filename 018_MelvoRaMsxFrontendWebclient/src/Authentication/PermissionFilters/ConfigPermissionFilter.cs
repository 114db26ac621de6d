/*
 * Decides which permission schemas a config token may see. The base filter's permission check,
 * list filtering and role cleanup all call Use. This class adds no filter items, so element-level
 * access passes through unchanged.
 */
using MelvoRa.Gemini;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
  internal sealed class ConfigPermissionFilter : TenantPermissionFilter
  {
    internal ConfigPermissionFilter(bool ignoreIfForeign)
      : base(ignoreIfForeign)
    {
    }

    public override bool Use(SellenorRFLSchema s)
    {
      // Deny list. Prefix matches ignore case, so a class named "perm_kms_x" is rejected too. The
      // other thirteen schemas are matched by reference. Any other schema, Perm_Role included, is
      // allowed.
      return !s.ClassName.StartsWith("Perm_TNT_", System.StringComparison.InvariantCultureIgnoreCase) &&
             !s.ClassName.StartsWith("Perm_KMS_", System.StringComparison.InvariantCultureIgnoreCase) &&
             !s.ClassName.StartsWith("Perm_Clerk_", System.StringComparison.InvariantCultureIgnoreCase) &&
                 s != Perm_AdminQuarantine.ClassSchema &&
                 s != Perm_Dlp.ClassSchema &&
                 s != Perm_LiveData.ClassSchema &&
                 s != Perm_PasswordManagement.ClassSchema &&
                 s != Perm_ReviewQuarantine.ClassSchema &&
                 s != Perm_ServerAdmin.ClassSchema &&
                 s != Perm_Statistics.ClassSchema &&
                 s != Perm_UserLists.ClassSchema &&
                 s != Perm_UserQuarantine.ClassSchema &&
                 s != Perm_TrailerPreview.ClassSchema &&
                 s != Perm_UserLicensing.ClassSchema &&
                 s != Perm_DelegationUser.ClassSchema &&
                 s != Perm_TrailerDataSource.ClassSchema;
    }
  }
}
