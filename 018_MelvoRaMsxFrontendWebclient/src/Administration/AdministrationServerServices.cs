/*
 * Backs the administration pages with calls to a server's remoting interface and to update manager
 * servers over HTTP. Remote text results are wrapped by ResponseHelper.RespondTextData into a
 * response that carries a file name and a type from the mime type resolver. Every remoting call
 * first creates a client for the current user and the named server, so no client is kept between
 * calls. Server names for the health check and the update manager list are read from the current
 * configuration value on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    /// <summary>
    /// Mailbox list, rescan and scan report of a server's information store, through its remoting interface.
    /// </summary>
    public class InformationStoreService : IInformationStoreService
    {
        private readonly IRemotingClientFactory _remotingClientFactory;
        private readonly IMimeTypeResolver _mimeTypeResolver;

        public InformationStoreService(IRemotingClientFactory remotingClientFactory, IMimeTypeResolver mimeTypeResolver)
        {
            _remotingClientFactory = remotingClientFactory;
            _mimeTypeResolver = mimeTypeResolver;
        }

        public Task<HttpResponseMessage> GetMailboxes(string server, CancellationToken cancellationToken = default) =>
            Task.FromResult(ResponseHelper.RespondTextData(
                _remotingClientFactory.CreateRemotingClientForCurrentUser(server).EwsGetMailboxes(), "mailboxes.txt", _mimeTypeResolver));

        public Task<HttpResponseMessage> GetScanReport(string server, CancellationToken cancellationToken = default) =>
            Task.FromResult(ResponseHelper.RespondTextData(
                _remotingClientFactory.CreateRemotingClientForCurrentUser(server).GetLastEwsScanStatusData(), "scanreport.txt", _mimeTypeResolver));

        /// <summary>
        /// Starts a forced rescan on the given server and returns only after the remote call has
        /// returned.
        /// </summary>
        public Task StartScan(DateTime fromDate, DateTime toDate, IEnumerable<RequestEwsRescanMailbox> mailboxes, TimeSpan sincePast, TimeSpan maxRuntime, string scanConfiguration, string server, long itemScanExcludes, long mailboxArchiveScanExcludes, long mailboxScanExcludes, long scanMode, long scanType, bool useDefaultSettings, CancellationToken cancellationToken = default)
        {
            // A scan configuration that is null or not a whole number leaves scanCfgId at 0, which
            // is passed on unchanged.
            int.TryParse(scanConfiguration, out int scanCfgId);
            // Each mailbox becomes one CSV line, and the lines are joined with a newline; a null
            // mailbox list gives an empty string.
            string userMailboxes = string.Join("\n", (mailboxes ?? Enumerable.Empty<RequestEwsRescanMailbox>()).Select(m => m.ToCSV()));
            // The long options are cast to int for the remoting call. TimeSpans are sent as text
            // in their default format, so 36 hours become "1.12:00:00". The last argument is true
            // when custom settings are used.
            _remotingClientFactory.CreateRemotingClientForCurrentUser(server).EwsForceRescan3((int)scanMode, (int)scanType, fromDate, toDate,
                sincePast.ToString(), maxRuntime.ToString(), userMailboxes, (int)mailboxScanExcludes, (int)mailboxArchiveScanExcludes, (int)itemScanExcludes,
                scanCfgId, !useDefaultSettings);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Health check link built from the licence of the bridge head.
    /// </summary>
    public class HealthCheckService : IHealthCheckService
    {
        private readonly IRemotingClientFactory _remotingClientFactory;
        private readonly IOptionsMonitor<WebClientConfiguration> _webClientConfiguration;

        public HealthCheckService(IRemotingClientFactory remotingClientFactory, IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            _remotingClientFactory = remotingClientFactory;
            _webClientConfiguration = webClientConfiguration;
        }

        /// <summary>
        /// The bridge head is read from the current configuration on each call, and its licence is
        /// turned into the link.
        /// </summary>
        public Task<string> Request(CancellationToken cancellationToken = default) =>
            Task.FromResult(ResponseHelper.CreateHealthCheckRequestLink(
                _remotingClientFactory.CreateRemotingClientForCurrentUser(_webClientConfiguration.CurrentValue.RemotingConfiguration.BridgeHead).GetLicense()));
    }
}

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Master
{
    /// <summary>
    /// Asks an update manager (http://serverAndPort/patterninfo) for its pattern information.
    /// </summary>
    public class PatternInfoClient : IPatternInfoClient
    {
        private readonly HttpClient _httpClient;

        public PatternInfoClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public Task<string> GetPatternInfoAsync(string serverAndPort, CancellationToken cancellationToken = default) =>
            _httpClient.GetStringAsync("http://" + serverAndPort + "/patterninfo");
    }

    /// <summary>
    /// The update manager servers of the configuration and their pattern information.
    /// </summary>
    public class UpdateManagerService : IUpdateManagerService
    {
        private readonly IPatternInfoClient _patternInfoClient;
        private readonly IOptionsMonitor<WebClientConfiguration> _webClientConfiguration;
        private readonly IMimeTypeResolver _mimeTypeResolver;

        public UpdateManagerService(IPatternInfoClient patternInfoClient, IOptionsMonitor<WebClientConfiguration> webClientConfiguration, IMimeTypeResolver mimeTypeResolver)
        {
            _patternInfoClient = patternInfoClient;
            _webClientConfiguration = webClientConfiguration;
            _mimeTypeResolver = mimeTypeResolver;
        }

        /// <summary>
        /// Waits for the pattern text and returns it as a file named patterninfo.txt.
        /// </summary>
        public async Task<HttpResponseMessage> GetPatternInfo(string serverAndPort, CancellationToken cancellationToken = default) =>
            ResponseHelper.RespondTextData(await _patternInfoClient.GetPatternInfoAsync(serverAndPort, cancellationToken), "patterninfo.txt", _mimeTypeResolver);

        /// <summary>
        /// A configuration without update manager servers gives an empty list instead of null.
        /// </summary>
        public Task<IEnumerable<string>> GetServers(CancellationToken cancellationToken = default) =>
            Task.FromResult<IEnumerable<string>>(_webClientConfiguration.CurrentValue.RemotingConfiguration.UpdateManagerServers ?? new List<string>());
    }
}
