/*
 * Reports who holds the configuration lock. The holder's login comes from the bridge head and is
 * looked up in the directory, using the additional parameters for the current user. A null result
 * means no login was reported. A login with no matching directory user still yields an item, with
 * only DisplayName set to the raw login. A known user fills the whole item.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant.Configuration;

using System.Threading;
using System.Threading.Tasks;
using Authentication;
using Configurations;
using Directories;
using Gemini.Poco;
using MediatR;
using Microsoft.Extensions.Options;
using ObjAccess;
using ObjAccess.Poco;
using Remoting;
using DirectoryItem = ObjAccess.Poco.DirectoryItem;

/// <summary>
/// Request with no data; its result is null when nobody is reported as holding the lock.
/// </summary>
public class LockedByConfigurationCommand : IRequest<DirectoryItem> { }

public class
    LockedByConfigurationCommandHandler : IRequestHandler<LockedByConfigurationCommand, DirectoryItem>
{
    /// <summary>
    /// Holds the remoting settings read once at construction; only BridgeHead is used from it.
    /// </summary>
    private readonly RemotingConfiguration _configurationWebClient;
    private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
    private readonly IDirectoryServicesManager _directoryServicesManager;
    private readonly ICurrentUserService _currentUserService;
    private readonly IRemotingClientFactory _remotingClientFactory;

    public LockedByConfigurationCommandHandler(ICurrentUserService currentUserService,
        IRemotingClientFactory remotingClientFactory,
        IOptionsMonitor<RemotingConfiguration> configurationWebClient,
        IDirectoryInitParametersFactory directoryInitParametersFactory,
        IDirectoryServicesManager directoryServicesManager)
    {
        _currentUserService = currentUserService;
        _remotingClientFactory = remotingClientFactory;
        _configurationWebClient = configurationWebClient.CurrentValue;
        _directoryInitParametersFactory = directoryInitParametersFactory;
        _directoryServicesManager = directoryServicesManager;
    }

    /// <inheritdoc />
    public Task<DirectoryItem> Handle(LockedByConfigurationCommand request, CancellationToken cancellationToken)
    {
        var currentUser = _currentUserService.GetCurrentUser();
        var lockedBy = _remotingClientFactory.CreateRemotingClient(
            _configurationWebClient.BridgeHead,
            currentUser.Username).ConfigLockedBy();

        // A null, empty or whitespace-only login counts as no holder. For example, "  " returns a
        // completed Task with null, and no directory is opened.
        if (string.IsNullOrWhiteSpace(lockedBy)) return Task.FromResult<DirectoryItem>(null);

        // The directory is obtained anew for each request, and only once a holder login exists.
        var directory =
            MelvoRa.Msx.Directory.DirectoryServices.GetDirectory(_directoryInitParametersFactory.CreateInstance());

        // The lookup parameters come from the current user, not from the lock holder.
        var parameters = _directoryServicesManager.GetAdditionalParameters(currentUser);
        var userByLogin = directory.GetUserByLogin(lockedBy, parameters);

        var lockedByBusinessPartner = new DirectoryItem();
        // For example, a reported login "ops" with no directory user returns an item whose
        // DisplayName is "ops" and whose other fields keep their defaults.
        if (userByLogin == null)
            lockedByBusinessPartner.DisplayName = lockedBy ?? ""; // adds information, when user name was deleted
        else
            lockedByBusinessPartner.Fill(userByLogin, true);
        return Task.FromResult(lockedByBusinessPartner);
    }
}
