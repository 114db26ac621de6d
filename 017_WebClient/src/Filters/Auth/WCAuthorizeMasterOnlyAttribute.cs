using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization token type master only
  /// </summary>
  public class WCAuthorizeMasterOnlyAttribute : WCAuthorizeTokenTypeOnlyAttribute
  {
    /// <summary>
    /// Constructor for authorization checks for master only
    /// </summary>
    public WCAuthorizeMasterOnlyAttribute()
      : base(Root.TokenType.Master)
    {
    } 
  }

}
