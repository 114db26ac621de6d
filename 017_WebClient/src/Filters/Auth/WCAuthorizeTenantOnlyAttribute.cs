using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization token type tenant only
  /// </summary>
  public class WCAuthorizeTenantOnlyAttribute : WCAuthorizeTokenTypeOnlyAttribute
  {
    /// <summary>
    /// Constructor for authorization checks for tenant only
    /// </summary>
		public WCAuthorizeTenantOnlyAttribute()
      : base(Root.TokenType.Tenant)
    {
    }
  }

}
