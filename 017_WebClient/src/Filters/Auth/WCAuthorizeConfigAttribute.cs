using ObjAccess;

namespace WebClient.Filters.Auth
{
  public class WCAuthorizeConfigAttribute : WCAuthorizeByTypeAttribute
  {
    /// <summary>
    /// Accepts Tenant or Config tokens.
    /// </summary>
    public WCAuthorizeConfigAttribute()
      : base(Root.TokenType.Tenant | Root.TokenType.Config)
    {
    } 
  }
}
