/*
 * Ends an impersonation by checking that the current user's owner is a master, then recording the
 * undo in the change log. The current user comes from the injected user service. A non-master
 * owner gets an exception naming the owner type, and nothing is logged. Allowed callers get one or
 * two change-log entries depending on their token type.
 */
using System.Net;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Swashbuckle.Swagger.Annotations;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;
using static ObjAccess.Root;

namespace WebClient.Controllers.Tenant
{
  #region Authorization
  [WCAuthorizeByType(TokenType.Tenant)]
  [RoutePrefix("api/tellavel/tenant/impersonation")]
  #endregion
  public class UndoImpersonationController : ApiController
  {
    private const string SwaggerTag = "Multi tenant - Tenant";

    private readonly IChangeLogService _changeLogService;
    private readonly ICurrentUserService _currentUserService;

    public UndoImpersonationController(
            ICurrentUserService currentUserService,
            IChangeLogService changeLogService)
    {
      _currentUserService = currentUserService;
      _changeLogService = changeLogService;
    }

    [WCActionAuthorizeMultiTenantOnly]
    [Route("undo")]
    [HttpPost]
    [SwaggerOperation(Tags = new[] { SwaggerTag })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to undo impersonation")]
    public void UndoImpersonation()
    {
      User user = _currentUserService.GetCurrentUser();
      // The check is on OwnerType, not TokenType. The class attribute admits tenant-type tokens,
      // but only one whose owner is a master may undo.
      if (user.OwnerType != TokenType.Master)
      {
        // The message shows the owner type both by name and by its underlying numeric value, cast
        // to long.
        throw new ExceptionForbidden(string.Format("User with OwnerType '{0}' ({1}) not allowed to undo impersonation.", user.OwnerType, (long)user.OwnerType));
      }

      // For a Tenant token, an undo entry with a master token representation is recorded
      // before the general entry below.
      if (user.TokenType == TokenType.Tenant)
      {
        _changeLogService.AddUserImpersionationUndo(user, new TokenRepresentationByMaster());
      }

      // This entry is written for every allowed caller, including Tenant.
      _changeLogService.AddUserImpersionationUndo(user, null);
    }
  }
}
