/*
 * Signs in a scripting user by handing the command's username and password, unchanged, to the
 * authorization service's LoginScriptingUser and returning the User it yields.
 */
using MediatR;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Commands
{
    /*
     * Command
     */

    public class AuthorizeByScriptingUserCommand : IRequest<User>
    {
        /// <summary>
        /// Both credentials are forwarded as given; this handler does no null or empty check.
        /// </summary>
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /*
     * Handler
     */

    public class AuthorizeByScriptingUserCommandHandler : IRequestHandler<AuthorizeByScriptingUserCommand, User>
    {
        private readonly IAuthorizationService _authorizationService;

        public AuthorizeByScriptingUserCommandHandler(IAuthorizationService authorizationService)
        {
            _authorizationService = authorizationService;
        }

        public async Task<User> Handle(AuthorizeByScriptingUserCommand request, CancellationToken cancellationToken)
        {
            return await _authorizationService.LoginScriptingUser(request.Username, request.Password);
        }
    }
}
