/*
 * Handles LoginCommand by passing its Username and Password to the authorization service and
 * returning the User that the service produces. No checks are made on the input here.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Commands
{
    using MediatR;
    using System.Threading.Tasks;
    using Commands;


    public class LoginCommandHandler : IRequestHandler<LoginCommand, User>
    {
        private readonly IAuthorizationService _authorizationService;

        public LoginCommandHandler(IAuthorizationService authorizationService)
        {
            _authorizationService = authorizationService;
        }

        /// <summary>
        /// Logins the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public async Task<User> Handle(LoginCommand request, System.Threading.CancellationToken cancellationToken)
        {
            // Any exception from Login passes straight to the caller, and the cancellation token
            // is not forwarded.
            return await _authorizationService.Login(request.Username, request.Password);
        }
    }
}
