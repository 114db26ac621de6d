/*
 * Holds the MediatR request and handlers that write the single-tenant configuration on the bridge
 * head: one replaces the configuration with uploaded bytes, the other releases its lock. Both
 * handlers open a remoting client for the bridge head under the current user's name. Each adds a
 * general change-log entry only after its remoting call has succeeded. The bridge head address is
 * read from the remoting options when a handler is constructed.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant.Configuration;

using System.Threading;
using System.Threading.Tasks;
using Authentication;
using Changelogs;
using Commons;
using Configurations;
using MediatR;
using Microsoft.Extensions.Options;
using Remoting;
using static TC.Root;

/// <summary>
/// Request to replace the configuration with the uploaded file content.
/// </summary>
public class UploadConfigurationCommand : IRequest
{
    public UploadConfigurationCommand(byte[] data)
    {
        // The array is stored as given; its content is only checked when the handler parses it.
        Data = data;
    }

    public byte[] Data { get; }
}

public class UploadConfigurationCommandHandler : IRequestHandler<UploadConfigurationCommand>
{
    private readonly IChangeLogService _changeLogService;
    private readonly ICurrentUserService _currentUserService;
    private readonly IRemotingClientFactory _remotingClientFactory;
    private readonly RemotingConfiguration _remotingConfiguration;

    public UploadConfigurationCommandHandler(ICurrentUserService currentUserService,
        IRemotingClientFactory remotingClientFactory,
        IChangeLogService changeLogService,
        IOptionsMonitor<RemotingConfiguration> remotingConfiguration)
    {
        _currentUserService = currentUserService;
        _remotingClientFactory = remotingClientFactory;
        _changeLogService = changeLogService;
        // CurrentValue is read once, so a handler instance keeps the bridge head it was built with
        // even if the options change later.
        _remotingConfiguration = remotingConfiguration.CurrentValue;
    }

    /// <inheritdoc />
    public Task Handle(UploadConfigurationCommand request, CancellationToken cancellationToken)
    {
        // Parsing the content first rejects a file that is no configuration before the server gets it.
        var (_, configData) = request.GetConfigContext(ConfigType.SingleTenant);
        var currentUser = _currentUserService.GetCurrentUser();
        // The remoting call runs before the change log is written; if it throws, no entry is
        // added.
        _remotingClientFactory.CreateRemotingClient(_remotingConfiguration.BridgeHead, currentUser.Username)
            .PutConfiguration(configData, true);
        // Reached only after the server took the configuration, so the log never records an upload
        // that failed.
        _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Upload, "Configuration was uploaded");
        return Task.CompletedTask;
    }
}

public class UnlockConfigurationCommandHandler : IRequestHandler<UnlockConfigurationCommand, bool>
{
    private readonly IChangeLogService _changeLogService;
    private readonly ICurrentUserService _currentUserService;
    private readonly IRemotingClientFactory _remotingClientFactory;
    private readonly RemotingConfiguration _remotingConfiguration;

    public UnlockConfigurationCommandHandler(ICurrentUserService currentUserService,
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
    public Task<bool> Handle(UnlockConfigurationCommand request, CancellationToken cancellationToken)
    {
        var currentUser = _currentUserService.GetCurrentUser();
        // The server reports whether the lock was released.
        var unlocked = _remotingClientFactory.CreateRemotingClient(_remotingConfiguration.BridgeHead, currentUser.Username)
            .ConfigUnlock();
        // A false result is returned to the caller without a change-log entry.
        if (unlocked)
            _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Unlock, "Configuration was unlocked");
        return Task.FromResult(unlocked);
    }
}
