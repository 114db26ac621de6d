/*
 * Three handlers return permissions as Permission POCOs. The personal handler takes the current
 * user's permissions and passes them through a tenant permission filter made for that user. The
 * by-identifier handler gets roles and the user for a user id and asks the permissions service for
 * their permissions, with no tenant filter. The by-login handler combines the roles found for a
 * login name and filters the result with a filter made for the calling user. Each result is
 * imported with PocoEntity.Import, and its Entities are returned in a completed task.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using ObjAccess.Poco;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;

namespace MelvoRa.Msx.Frontend.Webclient.Permissions.Commands
{
    /*
     * Command
     */

    public class GetPersonalPermissionsCommand : MediatR.IRequest<IEnumerable<Permission>>
    {
    }

    /*
     * Handler
     */

    public class GetPersonalPermissionsCommandHandler : MediatR.IRequestHandler<GetPersonalPermissionsCommand, IEnumerable<Permission>>
    {

        private readonly ICurrentUserService _currentUserService;
        private readonly IPermissionsService _permissionsService;
        private readonly ITenantPermissionFilterFactory _tenantPermissionFilterFactory;

        public GetPersonalPermissionsCommandHandler(ICurrentUserService currentUserService, IPermissionsService permissionsService,
            ITenantPermissionFilterFactory tenantPermissionFilterFactory)
        {
            _currentUserService = currentUserService;
            _permissionsService = permissionsService;
            _tenantPermissionFilterFactory = tenantPermissionFilterFactory;
        }

        public Task<IEnumerable<Permission>> Handle(GetPersonalPermissionsCommand request, CancellationToken cancellationToken)
        {
            var user = _currentUserService.GetCurrentUser();

            var permissions = _permissionsService.GetPermissions(user);

            // Filtering happens before the import, so only permissions that pass the tenant filter
            // become POCOs.
            var pocos = PocoEntity.Import<Permission, ObjAccess.Permission>(_tenantPermissionFilterFactory.CreateForUser(user, false).Filter(permissions));

            return Task.FromResult<IEnumerable<Permission>>(pocos.Entities);
        }
    }

    /*
     * Command
     */

    public class GetUserPermissionsByIdentifierCommand : MediatR.IRequest<IEnumerable<Permission>>
    {
        public string UserId { get; set; }
    }

    /*
    * Handler
    */

    public class GetUserPermissionsByIdentifierCommandHandler : MediatR.IRequestHandler<GetUserPermissionsByIdentifierCommand, IEnumerable<Permission>>
    {
        private readonly IPermissionsService _permissionsService;
        private readonly Roles.IRolesManagerInternal _rolesManagerInternal;
        
        public GetUserPermissionsByIdentifierCommandHandler(IPermissionsService permissionsService,
            Roles.IRolesManagerInternal rolesManagerInternal)
        {
            _permissionsService = permissionsService;
            _rolesManagerInternal = rolesManagerInternal;
        }

        public Task<IEnumerable<Permission>> Handle(GetUserPermissionsByIdentifierCommand request, CancellationToken cancellationToken)
        {
            // GetByIdentifier returns the roles and hands back the resolved user through the out
            // parameter; both go to GetPermissions together with true.
            var roles = _rolesManagerInternal.GetByIdentifier(request.UserId, out var user);
            var permissions = _permissionsService.GetPermissions(user, roles, true);
            // Unlike the other two handlers, no tenant permission filter is applied here.
            var pocos = PocoEntity.Import<Permission, ObjAccess.Permission>(permissions);

            return Task.FromResult<IEnumerable<Permission>>(pocos.Entities);
        }
    }

    /*
    * Command
    */

    public class GetUserPermissionsByLoginCommand : MediatR.IRequest<IEnumerable<Permission>>
    {
        public string UserLoginName { get; set; }
    }

    /*
    * Handler
    */

    public class GetUserPermissionsByLoginCommandHandler : MediatR.IRequestHandler<GetUserPermissionsByLoginCommand, IEnumerable<Permission>>
    {
        private readonly ITenantPermissionFilterFactory _tenantPermissionFilterFactory;
        private readonly Roles.IRolesManagerInternal _rolesManager;

        public GetUserPermissionsByLoginCommandHandler(Roles.IRolesManagerInternal rolesManager,
            ITenantPermissionFilterFactory tenantPermissionFilterFactory)
        {
            _rolesManager = rolesManager;
            _tenantPermissionFilterFactory = tenantPermissionFilterFactory;
        }

        public Task<IEnumerable<Permission>> Handle(GetUserPermissionsByLoginCommand request, CancellationToken cancellationToken)
        {
            // ToList reads the roles once, so Combine works on a fixed list.
            var roles = _rolesManager.GetByLogin(request.UserLoginName).ToList();
            // The permissions of all the found roles are merged into one ACL before filtering.
            var acl = Gemini.ObjectAccess.PermissionServices.Combine(roles);

            // The filter is built for the current user, not the user named in the request, so the
            // caller's tenant filter decides what is returned.
            var filtered = _tenantPermissionFilterFactory.CreateForCurrentUser(false).Filter(acl);

            var pocos = PocoEntity.Import<Permission, ObjAccess.Permission>(filtered);

            // AsEnumerable only changes the static type to match the declared result.
            return Task.FromResult(pocos.Entities.AsEnumerable());
        }
    }
}
