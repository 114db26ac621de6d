/*
 * Two directory search handlers, one for contacts and one for groups, follow the same steps. Null
 * request values are replaced by defaults. Additional parameters are fetched with a null argument,
 * the search directory is queried, and the results are imported into a SellenorList of
 * DirectoryItem. The groups handler also drops dynamic groups unless IncludeDynamic is set.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Directory;
using MediatR;
using ObjAccess.Poco;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Directories.Commands
{
    public class GetContactsCommand : IRequest<SellenorList<DirectoryItem>>
    {
        public string Prefix { get; set; }
        /// <summary>
        /// Nullable with a default of false. A client that sends null explicitly still ends up with
        /// false through the ?? in Handle.
        /// </summary>
        public bool? MailEnabledOnly { get; set; } = false;


    }

    public class GetContactsCommandHandler : IRequestHandler<GetContactsCommand, SellenorList<DirectoryItem>>
    {
        private readonly IDirectoryServicesManager _directoryServicesManager;

        public GetContactsCommandHandler(IDirectoryServicesManager directoryServicesManager)
        {
            _directoryServicesManager = directoryServicesManager;
        }

        public Task<SellenorList<DirectoryItem>> Handle(GetContactsCommand request, CancellationToken cancellationToken)
        {
            var mailEnabled = request.MailEnabledOnly ?? false;
            // A null prefix becomes an empty string, so the directory never receives null.
            var prefix = request.Prefix ?? string.Empty;

            var additionalParameters = _directoryServicesManager.GetAdditionalParameters(null);
            // Contacts are mapped into DirectoryItem through the ObjAccess.DirectoryUser type.
            return Task.FromResult(PocoEntity.Import<DirectoryItem, ObjAccess.DirectoryUser>(_directoryServicesManager.GetSearchDirectory().GetContacts(prefix, mailEnabled, additionalParameters)));
        }
    }

    public class GetGroupsCommand : IRequest<SellenorList<DirectoryItem>>
    {
        public string Prefix { get; set; }
        public bool? MailEnabledOnly { get; set; } = false;
        /// <summary>
        /// Plain bool with no initializer, so dynamic groups are left out unless the caller sets
        /// this to true.
        /// </summary>
        public bool IncludeDynamic { get; set; }
    }

    public class GetGroupsCommandHandler : IRequestHandler<GetGroupsCommand, SellenorList<DirectoryItem>>
    {
        private readonly IDirectoryServicesManager _directoryServicesManager;

        public GetGroupsCommandHandler(IDirectoryServicesManager directoryServicesManager)
        {
            _directoryServicesManager = directoryServicesManager;
        }

        public Task<SellenorList<DirectoryItem>> Handle(GetGroupsCommand request, CancellationToken cancellationToken)
        {
            var mailEnabled = request.MailEnabledOnly ?? false;
            var prefix = request.Prefix ?? string.Empty;

            var additionalParameters = _directoryServicesManager.GetAdditionalParameters(null);
            // The Where keeps every group when IncludeDynamic is true and only non-dynamic groups
            // otherwise. For example, with groups A (dynamic) and B and IncludeDynamic false, only
            // B is imported.
            return Task.FromResult(PocoEntity.Import<DirectoryItem, ObjAccess.DirectoryGroup>(_directoryServicesManager.GetSearchDirectory().GetGroups(prefix, mailEnabled, additionalParameters)
                .Where(dg => request.IncludeDynamic || !dg.IsDynamic)));
        }
    }
}
