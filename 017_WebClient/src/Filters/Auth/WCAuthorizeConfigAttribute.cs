using ObjAccess;

namespace WebClient.Filters.Auth
{
  public class WCAuthorizeConfigAttribute : WCAuthorizeByTypeAttribute
  {
    /// <summary>
    /// Accepts Tenant or MasterConfigOnly tokens.
    /// </summary>
    public WCAuthorizeConfigAttribute()
      : base(Root.TokenType.Tenant | Root.TokenType.MasterConfigOnly)
    {
    } 
  }
}
