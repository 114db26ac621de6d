/*
 * Carries the timeout shared by both transports; the Services classes read it as whole seconds for
 * every binding timeout.
 */
namespace MelvoRa.WebUI.Server.LiveDataProvider.Lib
{
	public interface ICommunicationParameter
	{
		int Timeout { get; }
	}
	public class CommunicationParameter : ICommunicationParameter
	{
		public CommunicationParameter( int timeout )
		{
			this.Timeout = timeout;
		}

		public int Timeout { get; protected set; }
	}
}
