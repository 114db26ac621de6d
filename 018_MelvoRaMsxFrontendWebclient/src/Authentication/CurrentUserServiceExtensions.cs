/*
 * Provides shortcut queries on the current user's token type, owner type and tenant ID. Each one
 * calls GetCurrentUser again, so with CurrentUserService behind it, a call outside a logged-in
 * request throws ExceptionUnauthorized instead of returning false.
 */
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public static class CurrentUserServiceExtensions
{
    public static TokenType GetCurrentTokenType(this ICurrentUserService currentUserService)
        => UserExtensions.GetTokenType(currentUserService.GetCurrentUser());

    public static TokenType GetCurrentUserOwnerType(this ICurrentUserService currentUserService)
        => UserExtensions.GetUserOwnerType(currentUserService.GetCurrentUser());

    public static string GetCurrentTenantId(this ICurrentUserService currentUserService)
        => currentUserService.GetCurrentUser().TenantId;

    /// <summary>
    /// Each Is check compares one token type for equality, so at most one of IsTenant, IsMaster,
    /// IsConfig, IsServer and IsSingle is true for a given user.
    /// </summary>
    public static bool IsTenant(this ICurrentUserService currentUserService)
        => currentUserService.IsToken(TokenType.Tenant);

    public static bool IsMaster(this ICurrentUserService currentUserService)
        => currentUserService.IsToken(TokenType.Master);

    public static bool IsConfig(this ICurrentUserService currentUserService)
        => currentUserService.IsToken(TokenType.Config);

    public static bool IsServer(this ICurrentUserService currentUserService)
        => currentUserService.IsToken(TokenType.Server);

    public static bool IsSingle(this ICurrentUserService currentUserService)
        => currentUserService.IsToken(TokenType.Single);

    /// <summary>
    /// This checks the owner type through UserExtensions.GetUserOwnerType rather than the token
    /// type, so it can be true together with IsTenant.
    /// </summary>
    public static bool IsUserOwnerMaster(this ICurrentUserService currentUserService)
        => currentUserService.IsUserOwner(TokenType.Master);

    private static bool IsToken(this ICurrentUserService currentUserService, TokenType tokenType)
        => currentUserService.GetCurrentTokenType() == tokenType;

    private static bool IsUserOwner(this ICurrentUserService currentUserService, TokenType tokenType)
        => currentUserService.GetCurrentUserOwnerType() == tokenType;
}
