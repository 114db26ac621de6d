/*
 * Admits a token only when all flags of its type lie within Master.
 */
using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization for Master 
  /// </summary>
  public class WCAuthorizeMasterAttribute : WCAuthorizeByTypeAttribute
  {
    public WCAuthorizeMasterAttribute()
      : base(Root.TokenType.Master)
    {
    }
  }
}
