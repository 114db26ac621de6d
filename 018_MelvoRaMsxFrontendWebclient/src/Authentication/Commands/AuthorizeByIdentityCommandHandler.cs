/*
 * Handles a request with no data by signing in through the Windows authorization service and
 * returning the User its Login yields.
 */
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Commands
{

    /*
     * Command
     */

    public class AuthorizeByIdentityCommand : IRequest<User>
    { }

    /*
     * Handler
     */

    public class AuthorizeByIdentityCommandHandler : IRequestHandler<AuthorizeByIdentityCommand, User>
    {
        private readonly IWindowsAuthorizationService _windowsAuthorizationService;

        public AuthorizeByIdentityCommandHandler(IWindowsAuthorizationService windowsAuthorizationService)
        {
            _windowsAuthorizationService = windowsAuthorizationService;
        }

        /// <summary>
        /// The cancellation token is not passed on, so cancelling the request does not stop the
        /// login.
        /// </summary>
        public async Task<User> Handle(AuthorizeByIdentityCommand request, CancellationToken cancellationToken)
        {
            return await _windowsAuthorizationService.Login();
        }
    }
}
