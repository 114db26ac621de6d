/*
 * Forwards administration calls to one named server through a remoting client made for the current
 * user. The three services switch debug logging and its levels, run the archive and TNEF-to-MIME
 * self tests, and start the support collector. A new client is created on every call, and the
 * services keep no state besides the injected factory. Each remoting call runs synchronously
 * inside the method, and its result is wrapped in a task that is already complete when returned,
 * so an exception from the call is thrown directly by the method.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Remoting;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Master
{
    /// <summary>
    /// Debug logging of one server, switched through its remoting interface as the current user.
    /// </summary>
    public class DebugLogService : IDebugLogService
    {
        /// <summary>
        /// The only dependency; it builds a fresh client per call, so no connection is held between
        /// requests.
        /// </summary>
        private readonly IRemotingClientFactory _remotingClientFactory;

        public DebugLogService(IRemotingClientFactory remotingClientFactory)
        {
            _remotingClientFactory = remotingClientFactory;
        }

        /// <summary>
        /// The level is read for the given domain number and passed back unchanged.
        /// </summary>
        public Task<long> GetLevel(string server, long domain, CancellationToken cancellationToken = default) =>
            Task.FromResult(_remotingClientFactory.CreateRemotingClientForCurrentUser(server).GetDebugLogLevel(domain));

        public Task<bool> GetState(string server, CancellationToken cancellationToken = default) =>
            Task.FromResult(_remotingClientFactory.CreateRemotingClientForCurrentUser(server).GetDebugLogState());

        /// <summary>
        /// Resets the levels on the server; callers see a plain Task, so the remoting call's return
        /// value is dropped for them.
        /// </summary>
        public Task ResetLevel(string server, CancellationToken cancellationToken = default) =>
            Task.FromResult(_remotingClientFactory.CreateRemotingClientForCurrentUser(server).ResetDebugLogLevels());

        /// <summary>
        /// Sets one domain's level; domain and level reach the server exactly as given.
        /// </summary>
        public Task SetLevel(string server, long domain, long level, CancellationToken cancellationToken = default) =>
            Task.FromResult(_remotingClientFactory.CreateRemotingClientForCurrentUser(server).SetDebugLogLevel(domain, level));

        public Task SetState(string server, bool state, CancellationToken cancellationToken = default) =>
            Task.FromResult(_remotingClientFactory.CreateRemotingClientForCurrentUser(server).SetDebugLogState(state));
    }

    /// <summary>
    /// Runs a server's archive or TNEF conversion self test and returns its report as text.
    /// </summary>
    public class TestService : ITestService
    {
        private readonly IRemotingClientFactory _remotingClientFactory;
        private readonly IMimeTypeResolver _mimeTypeResolver;

        public TestService(IRemotingClientFactory remotingClientFactory, IMimeTypeResolver mimeTypeResolver)
        {
            _remotingClientFactory = remotingClientFactory;
            _mimeTypeResolver = mimeTypeResolver;
        }

        /// <summary>
        /// The server's report string becomes a text download named TestArchive.txt, and its
        /// content type comes from the MIME type resolver.
        /// </summary>
        public Task<HttpResponseMessage> Archive(string server, CancellationToken cancellationToken = default) =>
            Task.FromResult(ResponseHelper.RespondTextData(
                _remotingClientFactory.CreateRemotingClientForCurrentUser(server).TestArchive(), "TestArchive.txt", _mimeTypeResolver));

        /// <summary>
        /// Same as Archive, but for the TNEF-to-MIME test and with the file name TestTnef2Mime.txt.
        /// </summary>
        public Task<HttpResponseMessage> Tnef2Mime(string server, CancellationToken cancellationToken = default) =>
            Task.FromResult(ResponseHelper.RespondTextData(
                _remotingClientFactory.CreateRemotingClientForCurrentUser(server).TestTnef2Mime(), "TestTnef2Mime.txt", _mimeTypeResolver));
    }

    /// <summary>
    /// Starts the support collector on one server.
    /// </summary>
    public class SupportCollectorService : ISupportCollectorService
    {
        private readonly IRemotingClientFactory _remotingClientFactory;

        public SupportCollectorService(IRemotingClientFactory remotingClientFactory)
        {
            _remotingClientFactory = remotingClientFactory;
        }

        /// <summary>
        /// Returns once the remoting call has returned; the collector's own progress is not
        /// followed here.
        /// </summary>
        public Task Start(string server, CancellationToken cancellationToken = default) =>
            Task.FromResult(_remotingClientFactory.CreateRemotingClientForCurrentUser(server).StartSupportCollector());
    }
}
