/*
 * Returns the email addresses the search directory holds for the current user. They are looked up
 * by the user's UniqueId, with additional parameters from the directory services manager.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MediatR;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Directories.Commands
{
    public class GetPersonalEmailAddressesCommand : IRequest<IEnumerable<string>>
    { }

    public class GetPersonalEmailAddressesCommandHandler : IRequestHandler<GetPersonalEmailAddressesCommand, IEnumerable<string>>
    {
        private readonly ICurrentUserService _currentUserService;
        private readonly IDirectoryServicesManager _directoryServicesManager;

        public GetPersonalEmailAddressesCommandHandler(ICurrentUserService currentUserService, IDirectoryServicesManager directoryServicesManager)
        {
            _currentUserService = currentUserService;
            _directoryServicesManager = directoryServicesManager;
        }

        public Task<IEnumerable<string>> Handle(GetPersonalEmailAddressesCommand request, CancellationToken cancellationToken)
        {
            // UniqueId is read from this user directly below, so a current user has to be present.
            var user = _currentUserService.GetCurrentUser();

            var additionalParameters = _directoryServicesManager.GetAdditionalParameters(null);

            // The directory's result is returned as is, wrapped in a completed task.
            return Task.FromResult<IEnumerable<string>>(_directoryServicesManager.GetSearchDirectory().GetEmailAddressesByUserIdentifier(user.UniqueId, additionalParameters));
        }
    }
}
