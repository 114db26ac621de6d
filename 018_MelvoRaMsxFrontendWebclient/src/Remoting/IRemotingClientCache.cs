/*
 * Stores remoting clients by string key; TryGetClient reports a hit and returns the client through
 * an out parameter.
 */
using MelvoRa.Mail.Msx.Remoting;

namespace MelvoRa.Msx.Frontend.Webclient.Remoting
{
    public interface IRemotingClientCache
    {
        bool TryGetClient(string key, out Client client);

        void Set(string key, Client client);
    }
}
