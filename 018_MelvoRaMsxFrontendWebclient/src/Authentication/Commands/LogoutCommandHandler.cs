namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Commands
{
    using MediatR;
    using System;
    using System.Threading.Tasks;
    using Commands;


    /// <seealso cref="MediatR.IRequest{System.String}" />
    public class LogoutCommand : IRequest<string>
    {
    }

    /// <summary>
    /// Class LogoutCommandHandler.
    /// </summary>
    public class LogoutCommandHandler : IRequestHandler<LogoutCommand, string>
    {
        private readonly IAuthorizationService _authorizationService;
        private readonly ICurrentUserService _currentUserService;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogoutCommandHandler"/> class.
        /// </summary>
        /// <param name="currentUserService">The current user service.</param>
        /// <param name="authorizationService">The logon service.</param>
        public LogoutCommandHandler(ICurrentUserService currentUserService,
            IAuthorizationService authorizationService)
        {
            _currentUserService = currentUserService;
            _authorizationService = authorizationService;
        }

        /// <summary>Handles a request</summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Response from the request</returns>
        public async Task<string> Handle(LogoutCommand request, System.Threading.CancellationToken cancellationToken)
        {
            // Every error is caught and its message returned as the result text, so logout never
            // throws to the caller.
            try
            {
                User currentUser = _currentUserService.GetCurrentUser();
                // The server is told about the logout before the confirmation text is built from
                // the user it returns.
                User logoutUser = await _authorizationService.Logout(currentUser); // notifying server of logout
                return $"User '{logoutUser.Username}' has been logged out.";
            }
            catch (Exception exception)
            {
                return exception.Message;
            }
        }

    }
}
