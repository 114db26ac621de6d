/*
 * Declares the three lifecycle calls a host exposes: Start, QueryStop and Stop.
 */
namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
	public interface IHost
	{
		void Start();
		void QueryStop();
		void Stop();
	}
}
