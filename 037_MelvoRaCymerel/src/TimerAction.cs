/*
 * Holds a list of timer action algorithms and runs them by polling. The AddTimedAction overloads
 * wrap a callback in a handler and schedule it by a start-and-interval item, or by each item of a
 * timer. CreateAddOneInsideAlgorithm registers an algorithm that picks an inside or outside
 * handler depending on timeframes that are added afterwards. Process runs each action once per
 * call and stops everything when an action asks for it. ProcessInfinite repeats Process with a
 * sleep between passes.
 */
namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;

    using Timer;

    /// <summary>
    /// Shows the number of actions, plus " STOPPED" once the stop flag is set.
    /// </summary>
    [DebuggerDisplay("{_actions.Count} action(s){_stop ? \" STOPPED\" : \"\",nq}")]
    public class TimerAction
    {
        public void AddTimedAction(SellenorDateTime firstTime, SellenorDuration interval, TimerActionHandlerVoid.ActorFunction act)
        {
            // The item has an empty name and repeats from firstTime every interval.
            SellenorTimerItem timerItem = new SellenorTimerItemStartAndInterval(string.Empty, firstTime, interval);
            TimerActionHandler handler = new TimerActionHandlerVoid(act);
            TimerActionAlgorithm timerAction = new TimerActionAlgorithmAct(firstTime, timerItem, handler);
            lock (_lock) { _actions.Add(timerAction); }
        }

        /// <summary>
        /// One action per timer item, each with its own handler around the same callback.
        /// </summary>
        public void AddTimedAction(SellenorDateTime firstTime, SellenorTimer times, TimerActionHandlerVoid.ActorFunction act)
        {
            foreach (var timerItem in times.Items)
            {
                TimerActionHandler handler = new TimerActionHandlerVoid(act);
                TimerActionAlgorithm timerAction = new TimerActionAlgorithmAct(firstTime, timerItem, handler);
                lock (_lock) { _actions.Add(timerAction); }
            }
        }

        public void AddTimedAction<T>(SellenorDateTime firstTime, SellenorTimer times, TimerActionHandlerParameter<T>.ActorFunction act, T data)
        {
            foreach (var timerItem in times.Items)
            {
                TimerActionHandler handler = new TimerActionHandlerParameter<T>(act, data);
                TimerActionAlgorithm timerAction = new TimerActionAlgorithmAct(firstTime, timerItem, handler);
                lock (_lock) { _actions.Add(timerAction); }
            }
        }

        public void AddTimedAction<T>(SellenorDateTime firstTime, SellenorDuration interval, TimerActionHandlerParameter<T>.ActorFunction act, T data)
        {
            SellenorTimerItem timerItem = new SellenorTimerItemStartAndInterval(string.Empty, firstTime, interval);
            TimerActionHandler handler = new TimerActionHandlerParameter<T>(act, data);
            TimerActionAlgorithm timerAction = new TimerActionAlgorithmAct(firstTime, timerItem, handler);
            lock (_lock) { _actions.Add(timerAction); }
        }

        /// <summary>
        /// The returned algorithm is not enabled until the caller adds timeframes through
        /// AddTimeframes or AddTimeframe and then calls AllItemsAdded; until then Process skips it.
        /// </summary>
        public TimerActionAlgorithmOneInside CreateAddOneInsideAlgorithm(SellenorDateTime firstTime, SellenorDuration checkInterval, TimerActionHandlerVoid.ActorFunction handlerInside, TimerActionHandlerVoid.ActorFunction handlerOutside)
        {
            var handlerIns = new TimerActionHandlerVoid(handlerInside);
            var handlerOut = new TimerActionHandlerVoid(handlerOutside);
            var timerAction = new TimerActionAlgorithmOneInside(firstTime, checkInterval, handlerIns, handlerOut);
            lock (_lock) { _actions.Add(timerAction); }
            return timerAction;
        }

        public TimerActionAlgorithmOneInside CreateAddOneInsideAlgorithm<T, P>(SellenorDateTime firstTime, SellenorDuration checkInterval, TimerActionHandlerParameter<T>.ActorFunction handlerInside, T datahandlerInside, TimerActionHandlerParameter<P>.ActorFunction handlerOutside, P datahandlerOutside)
        {
            TimerActionHandler handlerIns = new TimerActionHandlerParameter<T>(handlerInside, datahandlerInside);
            TimerActionHandler handlerOut = new TimerActionHandlerParameter<P>(handlerOutside, datahandlerOutside);
            var timerAction = new TimerActionAlgorithmOneInside(firstTime, checkInterval, handlerIns, handlerOut);
            lock (_lock) { _actions.Add(timerAction); }
            return timerAction;
        }

        /// <summary>
        /// Returns how many items were offered, including any that AddItem rejected for a null or
        /// zero duration.
        /// </summary>
        public static int AddTimeframes(TimerActionAlgorithmOneInside alg, SellenorDateTime firstTime, SellenorTimer times)
        {
            int numTimeframeItems = 0;
            foreach (var timerItem in times.Items)
            {
                alg.AddItem(timerItem);
                ++numTimeframeItems;
            }

            return numTimeframeItems;
        }

        /// <summary>
        /// The duration set here gives the length of each timeframe; a null or zero duration makes
        /// AddItem drop the item.
        /// </summary>
        public static void AddTimeframe(
            TimerActionAlgorithmOneInside alg,
            SellenorDateTime firstTime,
            SellenorDuration interval,
            SellenorDuration duration)
        {
            SellenorTimerItem timerItem = new SellenorTimerItemStartAndInterval(string.Empty, firstTime, interval);
            timerItem.Duration = duration;
            alg.AddItem(timerItem);
        }

        /// <summary>
        /// Only sets the flag; the next Process call returns false, and nothing resets it.
        /// </summary>
        public void Stop()
        {
            _stop = true;
        }

        public void Clear()
        {
            lock (_lock) { _actions.Clear(); }
        }

        /// <summary>
        /// Returns false once the flag is set, or as soon as any action reports StopAll. Actions
        /// after that one are skipped in that pass and the flag stays set. All actions in one pass
        /// share the same now.
        /// </summary>
        public bool Process()
        {
            if (_stop) { return false; }

            var now = SellenorDateTime.UtcNow;

            lock (_lock)
            {
                // To enable the timed action to unregister itself from the actions collection
                // use a copy ot the actions collection for the foreach
                var actionsCopy = new List<TimerActionAlgorithm>(_actions);

                foreach (var action in actionsCopy)
                {
                    // The lock is held while callbacks run, so an action that adds or clears
                    // actions from inside its callback does so on the same thread through the
                    // reentrant lock.
                    if (!action.Process(now))
                    {
                        _stop = true;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Timing resolution is limited by the sleep; for example, with 1000 ms an action can fire
        /// up to about a second late.
        /// </summary>
        public void ProcessInfinite(int sleepMilliseconds)
        {
            while (Process())
            {
                Thread.Sleep(sleepMilliseconds);
            }
        }

        public bool Empty
        {
            get
            {
                // Reads the count under the same lock that guards changes to the list.
                lock (_lock)
                {
                    return (_actions.Count == 0);
                }
            }
        }

        private bool _stop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly object _lock = new object();
        private readonly List<TimerActionAlgorithm> _actions = new List<TimerActionAlgorithm>();
    }
}
