/*
 * Fetches the configuration text from the remoting bridge head as the current user and returns it
 * as an HTTP response for a file named ConfigData.xml. The MIME type is chosen by the injected
 * resolver. After the response is built, the download is written to the change log as a general
 * Download change. The remoting settings are read once, when the handler is constructed.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant.Configuration;

using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Authentication;
using Changelogs;
using Commons;
using Configurations;
using MediatR;
using Microsoft.Extensions.Options;
using Remoting;

/// <summary>
/// Request with no data; the handler returns a finished HTTP response rather than the raw
/// configuration.
/// </summary>
public class DownloadConfigurationCommand : IRequest<HttpResponseMessage> { }

public class DownloadConfigurationCommandHandler : IRequestHandler<DownloadConfigurationCommand, HttpResponseMessage>
{
    private readonly IChangeLogService _changeLogService;
    private readonly ICurrentUserService _currentUserService;
    private readonly IMimeTypeResolver _mimeTypeResolver;
    private readonly IRemotingClientFactory _remotingClientFactory;
    private readonly RemotingConfiguration _remotingConfiguration;

    public DownloadConfigurationCommandHandler(
        ICurrentUserService currentUserService,
        IRemotingClientFactory remotingClientFactory,
        IChangeLogService changeLogService,
        IMimeTypeResolver mimeTypeResolver,
        IOptionsMonitor<RemotingConfiguration> remotingConfiguration)
    {
        _currentUserService = currentUserService;
        _remotingClientFactory = remotingClientFactory;
        _changeLogService = changeLogService;
        _mimeTypeResolver = mimeTypeResolver;
        // CurrentValue is read only here, so this instance keeps the BridgeHead it saw when built
        // even if the options change later.
        _remotingConfiguration = remotingConfiguration.CurrentValue;
    }

    /// <inheritdoc />
    public Task<HttpResponseMessage> Handle(DownloadConfigurationCommand request, CancellationToken cancellationToken)
    {
        var currentUser = _currentUserService.GetCurrentUser();
        // A new client is created for each request and is bound to the bridge head and the current
        // user's UniqueId.
        var configClient = _remotingClientFactory.CreateRemotingClient(
            _remotingConfiguration.BridgeHead,
            currentUser.UniqueId);

        var configData = configClient.GetConfiguration();
        var response = ResponseHelper.RespondTextData(
            configData,
            "ConfigData.xml",
            _mimeTypeResolver);

        // The change entry is added only after the response exists; if GetConfiguration or
        // RespondTextData throws, nothing is logged.
        _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Download,
            "Configuration was downloaded");
        // All work above is synchronous, so an already completed Task is returned and the
        // cancellation token is never checked.
        return Task.FromResult(response);
    }
}
