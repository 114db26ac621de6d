/*
 * Keeps one remoting client per key in a static dictionary that every instance shares. Keys are
 * compared case-insensitively, and every access happens under a lock on that dictionary. Set
 * rejects null and overwrites any existing entry. TryGetClient returns Clone() of the stored
 * client rather than the stored reference.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Mail.Msx.Remoting;

namespace MelvoRa.Msx.Frontend.Webclient.Remoting;

public class BasicRemotingClientCache : IRemotingClientCache
{
  private static readonly Dictionary<string, Client> ClientPerServer = new Dictionary<string, Client>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase);

  public bool TryGetClient(string key, out Client client)
  {
    lock (BasicRemotingClientCache.ClientPerServer)
    {
      Client cachedClient;
      if (BasicRemotingClientCache.ClientPerServer.TryGetValue(key, out cachedClient))
      {
        client = cachedClient.Clone();
        return true;
      }
      client = (Client) null;
      return false;
    }
  }

  public void Set(string key, Client client)
  {
    lock (BasicRemotingClientCache.ClientPerServer)
      BasicRemotingClientCache.ClientPerServer[key] = client ?? throw new ArgumentNullException(nameof (client));
  }
}
