/*
 * Serves directory lookups by combining two sets of directory parameters. GetSearchDirectory opens
 * the directory that the factory's CreateInstance picks for the current request.
 * GetAdditionalParameters opens the directory of the user's owning tenant to obtain per-user extra
 * parameters, which every lookup passes to the search call. Each lookup resolves the additional
 * parameters first, then the search directory, and converts results into DirectoryItem lists
 * through PocoEntity.Import.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using ObjAccess;
using ObjAccess.Poco;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;
using DirectoryItem = ObjAccess.Poco.DirectoryItem;

#nullable enable

namespace MelvoRa.Msx.Frontend.Webclient.Directories;

/// <inheritdoc cref="IDirectoryServicesManager"/>
public class DirectoryServicesManager : IDirectoryServicesManager
{
    private readonly ICurrentUserService _currentUserService;
    private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;

    public DirectoryServicesManager(IDirectoryInitParametersFactory directoryInitParametersFactory, ICurrentUserService currentUserService)
    {
        _directoryInitParametersFactory = directoryInitParametersFactory;
        _currentUserService = currentUserService;
    }

    /// <inheritdoc />
    public IAccessDirectory GetSearchDirectory()
    {
        return DirectoryServices.GetDirectory(_directoryInitParametersFactory.CreateInstance());
    }

    /// <inheritdoc />
    public IAdditionalParameters GetAdditionalParameters(User? user = null)
    {
        // Without an explicit user the current user is taken, so every lookup below works on
        // behalf of whoever the current user service reports.
        user ??= _currentUserService.GetCurrentUser();

        // The owning tenant, given by OwnerId and OwnerType rather than the user's TenantId,
        // selects the parameters here. The web client User is cast to the directory library's User
        // before the call.
        return DirectoryServices.GetDirectory(_directoryInitParametersFactory.ByTenantId(user.OwnerId!, user.OwnerType)).GetAdditionalParameters((MelvoRa.Msx.Directory.User)user);
    }

    /// <inheritdoc />
    public Task<SellenorList<DirectoryItem>> GetContacts(string prefix, bool mailEnabledOnly, CancellationToken cancellationToken = default)
    {
        var directoryParameters = GetAdditionalParameters();
        return Task.FromResult(PocoEntity.Import<DirectoryItem, DirectoryUser>(GetSearchDirectory()
            .GetContacts(prefix, mailEnabledOnly, directoryParameters),
                true));
    }

    /// <inheritdoc />
    public Task<SellenorList<DirectoryItem>> GetGroups(string prefix, bool includeDynamic, bool mailEnabledOnly, CancellationToken cancellationToken = default)
    {
        var directoryParameters = GetAdditionalParameters();
        // Dynamic groups are dropped unless includeDynamic is true. For example, with
        // includeDynamic false, a result holding one static and one dynamic group yields only the
        // static one.
        return Task.FromResult(PocoEntity.Import<DirectoryItem, DirectoryGroup>(GetSearchDirectory()
            .GetGroups(prefix, mailEnabledOnly, directoryParameters)
            .Where(dg => (includeDynamic || !dg.IsDynamic)),
                true));
    }

    /// <inheritdoc />
    public Task<IEnumerable<string>> GetPersonalEmailAddresses(CancellationToken cancellationToken = default)
    {
        var directoryParameters = GetAdditionalParameters();
        var dir = GetSearchDirectory();
        var user = _currentUserService.GetCurrentUser();

        // Addresses are looked up by the current user's UniqueId and returned in an already
        // completed task.
        return Task.FromResult<IEnumerable<string>>(dir.GetEmailAddressesByUserIdentifier(user.UniqueId, directoryParameters));
    }

    /// <inheritdoc />
    public async Task<SellenorList<DirectoryItem>> GetUsersInGroupByIdentifier(string identifier, bool mailEnabledOnly, bool includeContacts, CancellationToken cancellationToken = default)
    {
        var directoryParameters = GetAdditionalParameters();
        // This is the only lookup that awaits the directory; the others run synchronously and wrap
        // their result in Task.FromResult.
        var directoryUser = await GetSearchDirectory().GetUsersInGroupByIdentifier(identifier, mailEnabledOnly, includeContacts, directoryParameters);
        return PocoEntity.Import<DirectoryItem, DirectoryUser>(directoryUser, true);
    }

    /// <inheritdoc />
    public Task<SellenorList<DirectoryItem>> GetUsers(string prefix, bool mailEnabledOnly, CancellationToken cancellationToken = default)
    {
        var directoryParameters = GetAdditionalParameters();
        return Task.FromResult(PocoEntity.Import<DirectoryItem, DirectoryUser>(GetSearchDirectory()
            .GetUsers(prefix, mailEnabledOnly, directoryParameters),
                true));
    }
}
