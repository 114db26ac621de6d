using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization for master config
  /// </summary>
  public class WCAuthorizeMasterConfigOnlyAttribute : WCAuthorizeTokenTypeOnlyAttribute
  {
    /// <summary>
    /// Restricts to Config tokens only.
    /// </summary>
    public WCAuthorizeMasterConfigOnlyAttribute()
      : base(Root.TokenType.Config)
    {
    }
  }
}
