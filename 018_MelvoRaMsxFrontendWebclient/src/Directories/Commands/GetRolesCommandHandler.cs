/*
 * Lists the roles the current user can load, as reference objects, optionally narrowed by a
 * display-name prefix and by leaving out read-only roles. Handle builds an AND selector and loads
 * matching roles through a read-only security context for the user. It then copies each role into
 * a Role.ReferenceObject, so only what Fill copies leaves the handler.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Directories.Commands
{
    public class GetRolesCommand : IRequest<IEnumerable<Role.ReferenceObject>>
    {
        public string Prefix { get; set; }
        public bool? IgnoreTemplates { get; set; } = false;
    }

    /*
     * Handler
     */

    public class GetRolesCommandHandler : IRequestHandler<GetRolesCommand, IEnumerable<Role.ReferenceObject>>
    {
        private readonly ICurrentUserService _currentUserService;
        private readonly ISecurityContextManager _securityContextManager;

        public GetRolesCommandHandler(ICurrentUserService currentUserService,
            ISecurityContextManager securityContextManager)
        {
            _currentUserService = currentUserService;
            _securityContextManager = securityContextManager;
        }

        public Task<IEnumerable<Role.ReferenceObject>> Handle(GetRolesCommand request, CancellationToken cancellationToken)
        {
            var selector = new SellenorDBSelector(Binding.AND);
            
            // A prefix of "Mo" becomes "Mo*" with LIKE, which matches names starting with Mo. A
            // null prefix adds no name condition, while an empty string gives "*".
            if (request.Prefix != null) selector.AddNode(F(ObjAccess.Role.MemberSchema.DisplayName, request.Prefix + "*", Compare.LIKE));

            // Only a value of true adds the ReadOnly == false condition; false and null both keep
            // read-only roles.
            if (request.IgnoreTemplates.HasValue)
            {
                if (request.IgnoreTemplates.Value) selector.AddNode(F(ObjAccess.Role.MemberSchema.ReadOnly, false));
            }
            
            SellenorDBCollection<ObjAccess.Role> roles;

            var user = _currentUserService.GetCurrentUser();
            // The context is disposed right after loading, and the loaded roles collection is used
            // after that.
            using (var securityContext = _securityContextManager.GetSecurityContextReadOnly(user))
            {
                securityContext.LoadRoles(out roles, selector);
            }

            // Remove sensitive objects like ACL, credentials etc.from the roles
            var refs = new List<Role.ReferenceObject>();

            foreach (var role in roles)
            {
                var entity = new Role.ReferenceObject();
                entity.Fill(role);
                refs.Add(entity);
            }

            // References come back in the order the roles were loaded.
            return Task.FromResult(refs.AsEnumerable());
        }

    }
}
