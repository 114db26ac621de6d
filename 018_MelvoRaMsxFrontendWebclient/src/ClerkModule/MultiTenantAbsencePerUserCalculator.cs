/*
 * Returns the maximum number of clerk absences allowed per user for the calling user. The limit is
 * read from the configuration of the user's tenant, and it is only available when the user holds a
 * tenant token.
 */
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

  public long MaxAbsencePerUser()
  {
    User user = _currentUserService.GetCurrentUser();
    switch (user.TokenType)
    {
      case ObjAccess.Root.TokenType.Tenant:
        var tenant = _tenantService.GetTenant(user.TenantId, true, false);
        // If the tenant has no ConfigLimits, or no value for this limit, the result is 0.
        return tenant.ConfigLimits?.MaxClerkAbsencesPerUser ?? 0L;
      case ObjAccess.Root.TokenType.Single:
      case ObjAccess.Root.TokenType.Master:
      case ObjAccess.Root.TokenType.Config:
      case ObjAccess.Root.TokenType.Server:
        // Every other known token type is rejected with an error that names Tenant as the expected
        // type. Unlisted values fall to the not-implemented branch.
        throw new ExceptionBadTokenType(user.TokenType, ObjAccess.Root.TokenType.Tenant);
      default:
        throw new ExceptionNotImplemented("Token type '" + user.TokenType.ToString() + "' is not implemented");
    }
  }
}
