using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule;

public class MultiTenantAbsencePerUserCalculator : IAbsencePerUserCalculator
{
  private readonly ICurrentUserService _currentUserService;
  private readonly ITenantReaderService _tenantService;

  public MultiTenantAbsencePerUserCalculator(ICurrentUserService currentUserService,
    ITenantReaderService tenantService)
  {
    _currentUserService = currentUserService;
    _tenantService = tenantService;
  }

  /// <summary>
  /// Only tenant-admin tokens have a per-user absence limit. Every other known token type is
  /// rejected as a bad token.
  /// </summary>
  public long MaxAbsencePerUser()
  {
    User user = _currentUserService.GetCurrentUser();
    switch (user.TokenType)
    {
      case ObjAccess.Root.TokenType.ttTenantAdmin:
        var tenant = _tenantService.GetTenant(user.TenantId, true, false);
        // A tenant without ConfigLimits yields 0.
        return tenant.ConfigLimits?.MaxClerkAbsencesPerUser ?? 0L;
      case ObjAccess.Root.TokenType.ttNone:
      case ObjAccess.Root.TokenType.ttExtern:
      case ObjAccess.Root.TokenType.ttAppServerInternal:
      case ObjAccess.Root.TokenType.ttSystemAdmin:
        throw new ExceptionBadTokenType(user.TokenType, ObjAccess.Root.TokenType.ttTenantAdmin);
      default:
        throw new ExceptionNotImplemented("Token type '" + user.TokenType.ToString() + "' is not implemented");
    }
  }
}
