/*
 * Creates remoting clients for a server, either for a given username with anonymous access off by
 * default, or for the current user.
 */
using MelvoRa.Mail.Msx.Remoting;

namespace MelvoRa.Msx.Frontend.Webclient.Remoting;

public interface IRemotingClientFactory
{
    Client CreateRemotingClient(string serverName, string username = null, bool allowAnonymous = false);
    Client CreateRemotingClientForCurrentUser(string serverName);
}
