/*
 * Two directory queries for users. One searches by name prefix; the other lists the members of the
 * group given by Identifier. Both get additional parameters with a null argument from the
 * directory services manager, query its search directory, and import the result as DirectoryItem
 * entries. The prefix search runs synchronously and is wrapped in a completed task, while the
 * group lookup awaits the directory call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Msx.Directory;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MediatR;
using ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Directories.Commands
{
    public class GetUsersCommand : IRequest<SellenorList<DirectoryItem>>
    {
        public string Prefix { get; set; }
        public bool? MailEnabledOnly { get; set; } = false;
    }

    public class GetUsersCommandHandler : IRequestHandler<GetUsersCommand, SellenorList<DirectoryItem>>
    {
        private readonly IDirectoryServicesManager _directoryServicesManager;

        public GetUsersCommandHandler(IDirectoryServicesManager directoryServicesManager)
        {
            _directoryServicesManager = directoryServicesManager;
        }

        public Task<SellenorList<DirectoryItem>> Handle(GetUsersCommand request, CancellationToken cancellationToken)
        {
            var mailEnabled = request.MailEnabledOnly ?? false;
            // A null MailEnabledOnly becomes false and a null Prefix becomes an empty string
            // before the search.
            var prefix = request.Prefix ?? string.Empty;

            var additionalParameters = _directoryServicesManager.GetAdditionalParameters(null);
            return Task.FromResult(PocoEntity.Import<DirectoryItem, ObjAccess.DirectoryUser>(_directoryServicesManager.GetSearchDirectory().GetUsers(prefix, mailEnabled, additionalParameters)));
        }
    }

    public class GetUsersInGroupByIdentifierCommand : IRequest<SellenorList<DirectoryItem>>
    {
        public string Identifier { get; set; }
        /// <summary>
        /// Plain bools that default to false, unlike the nullable flag on GetUsersCommand.
        /// </summary>
        public bool MailEnabledOnly { get; set; }
        public bool IncludeContacts { get; set; }
    }

    public class GetUsersInGroupByIdentifierCommandHandler : IRequestHandler<GetUsersInGroupByIdentifierCommand, SellenorList<DirectoryItem>>
    {
        private readonly IDirectoryServicesManager _directoryServicesManager;

        public GetUsersInGroupByIdentifierCommandHandler(IDirectoryServicesManager directoryServicesManager)
        {
            _directoryServicesManager = directoryServicesManager;
        }

        public async Task<SellenorList<DirectoryItem>> Handle(GetUsersInGroupByIdentifierCommand request, CancellationToken cancellationToken)
        {
            var additionalParameters = _directoryServicesManager.GetAdditionalParameters(null);
            // Identifier and both flags are forwarded as they are; the awaited result is imported
            // through the DirectoryUser type.
            return PocoEntity.Import<DirectoryItem, ObjAccess.DirectoryUser>(await _directoryServicesManager.GetSearchDirectory().GetUsersInGroupByIdentifier(request.Identifier, request.MailEnabledOnly, request.IncludeContacts, additionalParameters));
        }
    }
}
