/*
 * Concrete host for the remote provider. It reads the remote section of the ini, serves requests
 * over a named pipe and can build a NetTcp client for relaying to another server.
 */
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib.NetTcp;
using MelvoRa.Msx.Application;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server.Remote
{
    public class Host : MelvoRa.WebUI.Server.LiveDataProvider.Server.Host
	{
        public Host(IServiceSignal serviceSignal) : base(serviceSignal)
		{
		}

        protected override string MonitorWorkerThreadName => "LiveDataProvider_Remote_MonitorThread";
        protected override string LogFileName => Msx.Application.Strings.Logging.LiveDataProviderLogFileName;

        internal static IClient CreateRemoteClient(string server)
        {
            var conf = new ConfigINI().LiveDataProviderRemote;
            // Returns null for the local machine or when relaying is switched off, so callers must
            // handle null.
            if (MelvoRa.Cymerel.Util.Services.IsLocalhost(server) || !conf.RelayActive)
                return null;

            var param = new Parameter(server, conf.Port, conf.Timeout);
            IClient client = new Lib.NetTcp.Client(param);
            // The same Parameter is given to both the constructor and Initialize.
            client.Initialize(param);

            return client;
        }


        protected override IServer CreateServer()
        {
            return new Lib.NamedPipe.Server(typeof(LiveData), new CommunicationParameter(Ini.Timeout));
        }

        protected override ConfigINI.LiveDataProviderConfig CreateIni()
        {
            return new ConfigINI().LiveDataProviderRemote;
        }
    }
}
