/*
 * Runs as a Worker that polls a single performance counter on a timer and pushes each integer
 * sample to an optional callback. The constructor opens the counter locally or remotely and
 * schedules the repeating check. Each DoWork pass runs due timer actions and then sleeps half a
 * second. Terminate releases the counter.
 */
using System.Threading;

using MelvoRa.Cymerel;

namespace MelvoRa.Cymerel.Performance
{
    public class PerfCounterWatcher : Worker
    {
        private readonly NotifyCounterValueFunc _notifyCounterValueFunc;
        private readonly object _notifyCounterValueFuncData;
        private readonly IPerfCounter _perfCounter;
        private readonly TimerAction _timerAction;

        public delegate void NotifyCounterValueFunc (string computer, string categorie, string name, string instance, int value, object notifyCounterValueFuncData);

        /// <summary>
        /// A null or empty computerName selects the local machine. checkInterval is in seconds.
        /// </summary>
        public PerfCounterWatcher (string perfCounterCategory, string perfCounterName, string instanceName, string computerName = null, int checkInterval = 1, NotifyCounterValueFunc notifyCounterValue = null, object notifyCounterValueFuncData = null)
        {
            if (string.IsNullOrEmpty (computerName))
            {
                _perfCounter = PerfCounter.CreateLocal (perfCounterCategory, perfCounterName, instanceName);
            }
            else
            {
                _perfCounter = PerfCounter.CreateRemote (perfCounterCategory, perfCounterName, computerName, instanceName);
            }

            _timerAction = new TimerAction ();
            _notifyCounterValueFunc = notifyCounterValue;
            _notifyCounterValueFuncData = notifyCounterValueFuncData;
            SetupTimers (checkInterval);
        }

        /// <summary>
        /// The first check is due immediately. An interval of zero or less is clamped to 1 second.
        /// </summary>
        private void SetupTimers (int checkInterval)
        {
            var now = SellenorDateTime.UtcNow;
            _timerAction.AddTimedAction (now, SellenorDuration.FromSeconds (checkInterval <= 0 ? 1 : checkInterval), DoCounterCheck);
        }

        /// <summary>
        /// With no callback, the null-conditional invoke skips evaluating its arguments, so the
        /// counter is not even sampled. It returns Continue every time, so the check is never told
        /// to stop from here.
        /// </summary>
        private TimerActionHandler.TimerResult DoCounterCheck ()
        {
            _notifyCounterValueFunc?.Invoke (_perfCounter.Machine, _perfCounter.Category, _perfCounter.CounterName, _perfCounter.Instance, _perfCounter.GetValue (), _notifyCounterValueFuncData);
            return TimerActionHandler.TimerResult.Continue;
        }

        /// <summary>
        /// The 500 ms sleep limits how promptly a due check runs, so intervals are only accurate to
        /// roughly half a second.
        /// </summary>
        protected override void DoWork ()
        {
            _timerAction.Process ();
            Thread.Sleep (500);
        }

        protected override void Initialize () { }

        protected override void Terminate ()
        {
            _perfCounter.Dispose ();
        }
    }
}
