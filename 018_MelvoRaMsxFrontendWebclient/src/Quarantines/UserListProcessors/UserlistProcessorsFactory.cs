/*
 * Builds a new user list processor for each call, choosing the backend from configuration. The web
 * client options are read through IOptionsMonitor.CurrentValue, so a configuration change applies
 * from the next call on. Without a user list database connection, a remoting client for the
 * configured bridgehead and the given user backs the processor; otherwise the database processor
 * is used. When ReadOnly is set, either one is wrapped so writes throw and reads pass through.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ToolConfiguration = MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors
{
    public class UserlistProcessorsFactory : IUserlistProcessorsFactory
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IRemotingClientFactory _remotingClientFactory;


        public UserlistProcessorsFactory(IServiceProvider serviceProvider, IRemotingClientFactory remotingClientFactory)
        {
            _serviceProvider = serviceProvider;
            _remotingClientFactory = remotingClientFactory;
        }

        /// <summary>
        /// The username is only used for the remoting client; the database processor ignores it.
        /// </summary>
        public IUserlistProcessor GetUserlistProcessor(string username)
        {
            WebClientConfiguration wcc = _serviceProvider.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>().CurrentValue;

            IDatabaseConfiguration cs = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();

            IChangeLogService changeLogService = _serviceProvider.GetRequiredService<IChangeLogService>(); 

            ToolConfiguration.DatabaseConnection connection = cs.GetDatabaseConnectionStringUserlist();
            IUserlistProcessor processor;
            // A null user list connection is what selects the remoting backend.
            if (connection == null)
            {
                ILogger<UserlistProcessor> logger = _serviceProvider.GetRequiredService<ILogger<UserlistProcessor>>();
                var client = _remotingClientFactory.CreateRemotingClient(wcc.RemotingConfiguration.BridgeHead, username, false);
                processor = new UserlistProcessor(logger, client, changeLogService);
            }
            else
            {
                processor = new UserlistProcessorDatabase(connection, changeLogService);
            }

            // The read-only wrapper is applied last, so it covers both backends.
            if (wcc.ReadOnly)
            {
                processor = new UserlistProcessorReadOnly(processor);
            }

            return processor;
        }
    }
}
