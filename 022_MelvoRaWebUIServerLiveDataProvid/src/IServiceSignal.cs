namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
	/// <summary>
	/// Lets a host talk back to the service that runs it; null when run from the console.
	/// </summary>
	public interface IServiceSignal
	{
		void SignalStop();
		void SignalRequestAdditionalTime(int MilliSeconds);
	}
}
