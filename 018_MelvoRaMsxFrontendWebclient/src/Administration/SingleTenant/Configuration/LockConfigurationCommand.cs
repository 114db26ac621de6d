/*
 * Asks the bridge head, acting as the current user's Username, to lock the configuration, passing
 * the request's Steal flag through unchanged. A Lock change is written to the change log only when
 * the remote call returns true. The remoting settings are read once, at construction.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant.Configuration;

using System.Threading;
using System.Threading.Tasks;
using Authentication;
using Changelogs;
using Configurations;
using MediatR;
using Microsoft.Extensions.Options;
using Remoting;

public class LockConfigurationCommand : IRequest<bool>
{
    /// <summary>
    /// The flag is fixed at creation, because Steal has no setter.
    /// </summary>
    public LockConfigurationCommand(bool steal)
    {
        Steal = steal;
    }

    public bool Steal { get; }
}

public class LockConfigurationCommandHandler : IRequestHandler<LockConfigurationCommand, bool>
{
    private readonly IChangeLogService _changeLogService;
    private readonly ICurrentUserService _currentUserService;
    private readonly IRemotingClientFactory _remotingClientFactory;
    private readonly RemotingConfiguration _remotingConfiguration;

    public LockConfigurationCommandHandler(ICurrentUserService currentUserService,
        IRemotingClientFactory remotingClientFactory,
        IChangeLogService changeLogService,
        IOptionsMonitor<RemotingConfiguration> remotingConfiguration)
    {
        _currentUserService = currentUserService;
        _remotingClientFactory = remotingClientFactory;
        _changeLogService = changeLogService;
        _remotingConfiguration = remotingConfiguration.CurrentValue;
    }

    /// <inheritdoc />
    public Task<bool> Handle(LockConfigurationCommand request, CancellationToken cancellationToken)
    {
        var currentUser = _currentUserService.GetCurrentUser();
        // The client is built for this call only and is used for the single ConfigLock call.
        var lockResult = _remotingClientFactory.CreateRemotingClient(
            _remotingConfiguration.BridgeHead,
            currentUser.Username).ConfigLock(request.Steal);

        // A false result returns without a log entry, so the change log lists only locks the
        // bridge head reported as taken.
        if (lockResult)
            _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Lock,
                "Configuration was locked");
        return Task.FromResult(lockResult);
    }
}
