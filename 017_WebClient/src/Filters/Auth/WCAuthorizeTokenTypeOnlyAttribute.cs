using System.Web.Http.Controllers;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ObjAccess;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization for certain token type only
  /// </summary>
  public abstract class WCAuthorizeTokenTypeOnlyAttribute : WCAuthorizeAllAttribute
  {
    /// <summary>
    /// Constructor for authorization checks based on exactly one token type
    /// </summary>
    /// <param name="tokenType"></param>
    protected WCAuthorizeTokenTypeOnlyAttribute(Root.TokenType tokenType)
    {
      // Holds exactly one token type, unlike the combinable flags of WCAuthorizeByTypeAttribute.
      _tokenType = tokenType;
    }

    private readonly Root.TokenType _tokenType;

    /// <summary>
    /// 403 unless the token is of exactly this type.
    /// </summary>
    protected override void CheckTokenType(HttpActionContext actionContext, Root.TokenType tokenType)
    {
      if (tokenType != _tokenType)
      {
        throw new ExceptionBadTokenType(AuthAttributeHelper.GetDomain(actionContext), tokenType, _tokenType);
      }
    }
  }
}
