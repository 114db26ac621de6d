using System.Threading;
using MelvoRa.Cymerel;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
	/// <summary>
	/// Worker thread that runs the due actions of TimerAction, sleeping the given milliseconds
	/// between passes.
	/// </summary>
	internal class MonitorWorker : Worker
	{
		private readonly int _sleep;

		internal MonitorWorker(string name, int sleep)
		{
			Name = name;
			_sleep = sleep;
		}

		internal TimerAction TimerAction { get; } = new TimerAction();

		protected override void DoWork()
		{
			TimerAction.Process();
			Thread.Sleep(_sleep);
		}

		protected override void Initialize() { }

		protected override void Terminate() { }
	}
}
