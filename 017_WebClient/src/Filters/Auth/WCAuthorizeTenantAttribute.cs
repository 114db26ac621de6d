using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization for virtual tenant
  /// </summary>
  public class WCAuthorizeTenantAttribute : WCAuthorizeByTypeAttribute
  {
    /// <summary>
    /// Tenant only, through the flags-based base.
    /// </summary>
    public WCAuthorizeTenantAttribute()
      : base(Root.TokenType.Tenant)
    {
    }
  }
}
