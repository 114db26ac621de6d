/*
 * Derives the token representation from the current user service on every read. The identifier is
 * the current tenant id, or a constant when that is null, and the type is the one stored in the
 * current user's session data.
 */
using System;
using TokenType = ObjAccess.Root.TokenType;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class TokenRepresentationCurrentUser : ITokenRepresentation
{
    private readonly ICurrentUserService _currentUserService;

    public TokenRepresentationCurrentUser(ICurrentUserService currentUserService)
    {
        _currentUserService = currentUserService ?? throw new ArgumentNullException(nameof(currentUserService));
    }

    public string Identifier => _currentUserService.GetCurrentTenantId() ?? "9A046980-2291-4A9A-A17F-CA5AF075FBDA";

    /// <summary>
    /// GetTokenType reads SessionData.Type, so this needs a current user whose SessionData is set.
    /// </summary>
    public TokenType Type => _currentUserService.GetCurrentUser().GetTokenType();
}
