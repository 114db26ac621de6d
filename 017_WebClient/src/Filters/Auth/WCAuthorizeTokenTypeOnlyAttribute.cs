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
  }
}
