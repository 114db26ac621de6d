/*
 * Checks that a configuration pushed through the remoting client is returned unchanged by a mail
 * server started on a local port.
 */
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace MelvoRa.Mail.Msx.Remoting.Tests
{
    public class RemotingRoundTripTests
    {
        [Fact]
        public void PushedConfigurationComesBackFromTheMailServer()
        {
            // Port 0 makes the OS pick a free port; the listener is stopped again so the server
            // can bind to it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            using (MailServer.MailServerService.Start(url))
            {
                Client client = new ClientImpl { Url = url, Credentials = new NetworkCredential("admin", "secret") };
                Assert.True(client.PutConfiguration("<Configuration Id=\"7\"/>", true));
                Assert.Equal("<Configuration Id=\"7\"/>", client.GetConfiguration());
            }
        }
    }
}
