/*
 * Admits a token only when its type's flags lie within Master or Server.
 */
using ObjAccess;

namespace WebClient.Filters.Auth
{
  public class WCAuthorizeServerAttribute : WCAuthorizeByTypeAttribute
  {
    public WCAuthorizeServerAttribute()
      : base(Root.TokenType.Master | Root.TokenType.Server)
    {
    }
  }
}
