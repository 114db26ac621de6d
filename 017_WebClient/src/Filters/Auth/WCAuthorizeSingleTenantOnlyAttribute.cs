/*
 * The empty flag mask admits only a token type whose value is zero.
 */
using ObjAccess;

namespace WebClient.Filters.Auth
{
  public class WCAuthorizeSingleTenantOnlyAttribute : WCAuthorizeByTypeAttribute
  {
    public WCAuthorizeSingleTenantOnlyAttribute()
      : base(default(Root.TokenType))
    {
    }
  }
}
