/*
 * Answers a keep-alive request with whether the current user service has a current user; nothing
 * is changed.
 */
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Commands
{

    /*
     * Command
     */

#nullable enable
    public class KeepAliveCommand : IRequest<bool> { }
#nullable disable
    /*
     * Handler
     */

    public class KeepAliveCommandHandler : IRequestHandler<KeepAliveCommand, bool>
    {
        private readonly ICurrentUserService _currentUserService;

        public KeepAliveCommandHandler(ICurrentUserService currentUserService)
        {
            _currentUserService = currentUserService;
        }

        public Task<bool> Handle(KeepAliveCommand request, CancellationToken cancellationToken)
        {
            // Worked out synchronously and wrapped in a completed task.
            return Task.FromResult<bool>(_currentUserService.HasCurrentUser());
        }
    }
}
