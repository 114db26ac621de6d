/*
 * Decides access by passing every check to the injected role definition, with no logic of its own.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class AuthorizeStatic : IAuthorization
{
    private readonly IRoleDefinition _roles;

    public AuthorizeStatic(IRoleDefinition roles)
    {
        _roles = roles;
    }

    public bool AllowAccess(User user)
    {
        return _roles.AllowAccess(user);
    }
}
