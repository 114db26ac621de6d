/*
 * Hands one of three kinds of licence to the bridge head over the remoting interface, as the
 * current user. Each public method fills exactly one slot of Put and leaves the other two null.
 * Put rejects a call with no data, passes the three values to the server, and records a change-log
 * entry once the server accepts them.
 */
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    /// <summary>
    /// Hands an uploaded licence to the server; the licence parts not given stay as they are.
    /// </summary>
    public class UploadService : IUploadService
    {
        private readonly IChangeLogService _changeLogService;
        private readonly ICurrentUserService _currentUserService;
        private readonly IRemotingClientFactory _remotingClientFactory;
        private readonly RemotingConfiguration _remotingConfiguration;

        public UploadService(ICurrentUserService currentUserService,
            IRemotingClientFactory remotingClientFactory,
            IChangeLogService changeLogService,
            IOptionsMonitor<RemotingConfiguration> remotingConfiguration)
        {
            _currentUserService = currentUserService;
            _remotingClientFactory = remotingClientFactory;
            _changeLogService = changeLogService;
            // CurrentValue is read once here, so this instance keeps the bridge head it was built
            // with.
            _remotingConfiguration = remotingConfiguration.CurrentValue;
        }

        public Task License(byte[] licenseData, CancellationToken cancellationToken = default) =>
            Put(licenseData, null, null);

        public Task SpecialLicense(byte[] licenseData, CancellationToken cancellationToken = default) =>
            Put(null, licenseData, null);

        public Task AdditionalLicense(byte[] licenseData, CancellationToken cancellationToken = default) =>
            Put(null, null, licenseData);

        private Task Put(byte[] license, byte[] specialLicense, byte[] additionalLicense)
        {
            // The coalescing chain yields the first non-null value and is null only when all three
            // are null; License(null) becomes Put(null, null, null) and is rejected. An empty
            // array is not null, so it passes this check.
            if ((license ?? specialLicense ?? additionalLicense) == null)
                throw new ExceptionBadRequest("No license data given.");
            // The client is created only after the argument check, so a call with no data never
            // contacts the server.
            var client = _remotingClientFactory.CreateRemotingClient(_remotingConfiguration.BridgeHead, _currentUserService.GetCurrentUser().Username);
            // The trailing true is passed through as is; a false answer from the server becomes a
            // bad request.
            if (!client.PutLicense2(license, specialLicense, additionalLicense, true))
                throw new ExceptionBadRequest("License was not accepted.");
            // Written only after acceptance, so a rejected licence leaves no change-log entry.
            _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Upload, "License was uploaded");
            return Task.CompletedTask;
        }
    }
}
