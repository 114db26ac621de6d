using System.Web.Http.Controllers;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization Attribute based on token type
  /// </summary>
  public class WCAuthorizeByTypeAttribute : WCAuthorizeAllAttribute
  {
    /// <summary>
    /// Flags value; combined types, e.g. Master | Server, accept any of them.
    /// </summary>
    private readonly Root.TokenType _types;
    
    /// <summary>
    /// Constructor for authorization checks based on token types
    /// </summary>
    /// <param name="tokenType"></param>
    
    public WCAuthorizeByTypeAttribute(Root.TokenType tokenType)
    {
      _types = tokenType;
    }

    /// <summary>
    /// 403 unless the token type is among the flags.
    /// </summary>
    protected override void CheckTokenType(HttpActionContext actionContext, Root.TokenType tokenType)
    {
      if (!_types.HasFlag(tokenType))
      {
        throw new ExceptionBadTokenType(AuthAttributeHelper.GetDomain(actionContext), tokenType, _types);
      }
    }
  }

}
