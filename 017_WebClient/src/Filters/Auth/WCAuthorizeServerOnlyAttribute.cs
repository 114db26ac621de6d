using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization for server only
  /// </summary>
  public class WCAuthorizeServerOnlyAttribute : WCAuthorizeTokenTypeOnlyAttribute
  {
    /// <summary>
    /// Restricts to Server tokens only.
    /// </summary>
    public WCAuthorizeServerOnlyAttribute()
      : base(Root.TokenType.Server)
    {
    }
  }
}
