/*
 * Adds the TCP host name and port to the common timeout, giving the TCP client and server all they
 * need to build address and binding.
 */
namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib.NetTcp
{
	public interface IParameter : ICommunicationParameter
	{
		int Port { get; }
		string Servername { get; }
	}
	public class Parameter : CommunicationParameter, IParameter
	{
		public Parameter( string servername, int port, int timeout )
			: base( timeout )
		{
			this.Port = port;
			this.Servername = servername;
		}

		public int Port { get; private set; }
		public string Servername { get; private set; }
	}
}
