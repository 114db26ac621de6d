/*
 * Pairs a remoting client with the server name it was made for; both are set once in the
 * constructor, and neither may be null.
 */
using System;
using MelvoRa.Mail.Msx.Remoting;

namespace MelvoRa.Msx.Frontend.Webclient.Remoting;

public class WorkingClient
{
  public Client Client { get; }

  public string ServerName { get; }

  public WorkingClient(Client client, string serverName)
  {
    this.Client = client ?? throw new ArgumentNullException(nameof (client));
    this.ServerName = serverName ?? throw new ArgumentNullException(nameof (serverName));
  }
}
