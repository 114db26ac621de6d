/*
 * Runs a caller-supplied callback again and again on its own monitor worker thread. Initialize
 * creates the worker and starts it. Terminate stops it, so Initialize has to be called first. The
 * callback takes no arguments and returns nothing, so the work it does must reach shared state by
 * itself.
 */
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    internal class CacheUpdater
    {
        internal delegate void UpdateFunc();

        private MonitorWorker _monitorWorker;

        internal CacheUpdater(long interval, UpdateFunc updateFunc)
        {
            UpdateInterval = interval;
            UpdateFunction = updateFunc;
        }

        private long UpdateInterval { get; set; }
        private UpdateFunc UpdateFunction { get; set; }

        internal void Initialize()
        {
            _monitorWorker = new MonitorWorker("CacheUpdater_MonitorThread", 1000);
            // The first run is due at the current UTC time, and later runs repeat every
            // UpdateInterval seconds. For example, an interval of 300 refreshes every five
            // minutes.
            _monitorWorker.TimerAction.AddTimedAction(SellenorDateTime.UtcNow, SellenorDuration.FromSeconds(UpdateInterval),
                UpdateCache);
            _monitorWorker.Start();
        }

        internal void Terminate()
        {
            _monitorWorker.QueryStop();
            _monitorWorker.Stop();
        }

        private TimerActionHandler.TimerResult UpdateCache()
        {
            UpdateFunction();
            // Returning Continue keeps the timed action scheduled.
            return TimerActionHandler.TimerResult.Continue;
        }
    }
}
