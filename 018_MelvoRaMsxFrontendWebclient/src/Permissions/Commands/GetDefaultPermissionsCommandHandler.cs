/*
 * Answers GetDefaultPermissionsCommand by passing PermissionServices.NoPermissions through a
 * tenant permission filter built for the current user. It then converts the filtered entities into
 * Permission POCOs and returns them in an already completed task.
 */
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Permissions.Commands
{
    public class GetDefaultPermissionsCommandHandler : IRequestHandler<GetDefaultPermissionsCommand, IEnumerable<Permission>>
    {
        private readonly ITenantPermissionFilterFactory _tenantPermissionFilterFactory;

        public GetDefaultPermissionsCommandHandler(ITenantPermissionFilterFactory tenantPermissionFilterFactory)
        {
            _tenantPermissionFilterFactory = tenantPermissionFilterFactory;
        }

        public Task<IEnumerable<Permission>> Handle(GetDefaultPermissionsCommand request, CancellationToken cancellationToken)
        {
            // The filter is requested from the factory on every call rather than cached in the
            // constructor.
            var filteredPermissions = _tenantPermissionFilterFactory.CreateForCurrentUser(true).Filter(PermissionServices.NoPermissions);
            // Import maps the filtered ObjAccess.Permission entities to the POCO Permission type,
            // and only its Entities collection is kept.
            var pocoPermissions = PocoEntity.Import<Permission, global::ObjAccess.Permission>(filteredPermissions, true).Entities;
            IEnumerable<Permission> enumerable = pocoPermissions.AsEnumerable<Permission>();

            // All work runs synchronously, so an exception from the filter or import is thrown by
            // Handle itself.
            return Task.FromResult(enumerable);
        }
    }
}
