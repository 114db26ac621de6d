/*
 * Resolves the tenant, master config or server that the current user's token points to. Each
 * getter reads the current user, requires one specific token type and then looks up the entity by
 * the user's TenantId. A wrong token type throws ExceptionServerError, and a missing entity throws
 * ExceptionNotFound.
 */
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using static ObjAccess.Root;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class CurrentTenantService : ICurrentTenantService
{
    private readonly ICurrentUserService _currentUserService;
    private readonly ITenantService _tenantService;

    public CurrentTenantService(ICurrentUserService currentUserService,
                                ITenantService tenantService)
    {
        _currentUserService = currentUserService;
        _tenantService = tenantService;
    }

    public Tenant GetTenant()
    {
        User user = _currentUserService.GetCurrentUser();
        // A Config token reaching this method fails here with a message naming type Config, before
        // any lookup is made.
        if (user.TokenType != TokenType.Tenant)
        {
            throw new ExceptionServerError("Current token is not a tenant token (type: " + user.TokenType + ")");
        }

        // The two boolean arguments are fixed here; TenantId is the key for this lookup and for
        // the master config and server lookups below.
        Tenant? tenant = _tenantService.GetTenant(user.TenantId, true, false);

        if (tenant is null)
        {
            throw new ExceptionNotFound("Tenant for identifier '" + user.TenantId + "' was not found");
        }

        return tenant;
    }

    public MasterConfig GetCurrentMasterConfig()
    {
        User user = _currentUserService.GetCurrentUser();
        if (user.TokenType != TokenType.Config)
        {
            throw new ExceptionServerError("Current token is not a master config token (type: " + user.TokenType + ")");
        }

        // For a Config token, TenantId holds the master config's identifier, not a tenant's.
        MasterConfig? masterConfig = _tenantService.GetMasterConfig(user.TenantId);
        if (masterConfig is null)
        {
            throw new ExceptionNotFound("Master config for identifier '" + user.TenantId + "' was not found");
        }

        return masterConfig;
    }

    public Server GetCurrentServer()
    {
        User user = _currentUserService.GetCurrentUser();
        if (user.TokenType != TokenType.Server)
        {
            throw new ExceptionServerError("Current token is not a server token (type: " + user.TokenType + ")");
        }

        // The server result is checked for null the same way as the other two lookups.
        Server server = _tenantService.GetServer(user.TenantId);
        if (server is null)
        {
            throw new ExceptionNotFound("Server for identifier '" + user.TenantId + "' was not found");
        }

        return server;
    }
}
