using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization for master config
  /// </summary>
  public class WCAuthorizeMasterConfigOnlyAttribute : WCAuthorizeTokenTypeOnlyAttribute
  {
    /// <summary>
    /// Restricts to MasterConfigOnly tokens only.
    /// </summary>
    public WCAuthorizeMasterConfigOnlyAttribute()
      : base(Root.TokenType.MasterConfigOnly)
    {
    }
  }
}
