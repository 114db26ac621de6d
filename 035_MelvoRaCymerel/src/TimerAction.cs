/*
 * Runs a list of timed actions from one polling loop. The AddTimedAction overloads wrap a
 * callback, with optional data, in a handler and a scheduling algorithm, and each Process call
 * lets every algorithm fire if its time has passed. A StopAll result from any algorithm, or a call
 * to Stop, ends further processing; ProcessInfinite repeats Process with a sleep until then.
 * One-inside algorithms are created here, but their timeframes must be added and AllItemsAdded
 * called before they run. A lock guards the action list.
 */
namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using Timer;

    [DebuggerDisplay("{_actions.Count} action(s){_stop ? \" STOPPED\" : \"\",nq}")]
    public class TimerAction
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly object _lock = new object();

        private readonly List<TimerActionAlgorithm> _actions = new List<TimerActionAlgorithm>();

        private bool _stop;


        public bool Empty
        {
            get
            {
                lock(_lock)
                {
                    return _actions.Count == 0;
                }
            }
        }

        public void AddTimedAction(SellenorDateTime firstTime, SellenorDuration interval, TimerActionHandlerVoid.ActorFunction act)
        {
            // Builds a single start-and-interval item with an empty name. firstTime also sets the
            // algorithm's first invoke time.
            SellenorTimerItem item = new SellenorTimerItemStartAndInterval(string.Empty, firstTime, interval);
            var ha = new TimerActionHandlerVoid(act);
            var alg = new TimerActionAlgorithmAct(firstTime, item, ha);
            lock(_lock)
            {
                _actions.Add(alg);
            }
        }

        public void AddTimedAction(SellenorDateTime firstTime, SellenorTimer times, TimerActionHandlerVoid.ActorFunction act)
        {
            // Creates one algorithm per timer item, each with its own handler around the same
            // callback. An empty timer adds nothing.
            foreach(var item in times.Items)
            {
                var ha = new TimerActionHandlerVoid(act);
                var alg = new TimerActionAlgorithmAct(firstTime, item, ha);
                lock(_lock)
                {
                    _actions.Add(alg);
                }
            }
        }

        public void AddTimedAction<T>(SellenorDateTime firstTime, SellenorTimer times, TimerActionHandlerParameter<T>.ActorFunction act, T data)
        {
            foreach(var item in times.Items)
            {
                // Every handler created here receives the same data object.
                var ha = new TimerActionHandlerParameter<T>(act, data);
                var alg = new TimerActionAlgorithmAct(firstTime, item, ha);
                lock(_lock)
                {
                    _actions.Add(alg);
                }
            }
        }

        public void AddTimedAction<T>(SellenorDateTime firstTime, SellenorDuration interval, TimerActionHandlerParameter<T>.ActorFunction act, T data)
        {
            SellenorTimerItem item = new SellenorTimerItemStartAndInterval(string.Empty, firstTime, interval);
            var ha = new TimerActionHandlerParameter<T>(act, data);
            var alg = new TimerActionAlgorithmAct(firstTime, item, ha);
            lock(_lock)
            {
                _actions.Add(alg);
            }
        }

        public TimerActionAlgorithmOneInside CreateAddOneInsideAlgorithm(SellenorDateTime firstTime, SellenorDuration checkInterval,
            TimerActionHandlerVoid.ActorFunction handlerInside, TimerActionHandlerVoid.ActorFunction handlerOutside)
        {
            TimerActionHandler insideHandler = new TimerActionHandlerVoid(handlerInside);
            TimerActionHandler outsideHandler = new TimerActionHandlerVoid(handlerOutside);
            // The algorithm is added now but stays disabled until AllItemsAdded runs, so add the
            // timeframes first.
            var alg = new TimerActionAlgorithmOneInside(firstTime, checkInterval, insideHandler, outsideHandler);
            lock(_lock)
            {
                _actions.Add(alg);
            }
            return alg;
        }

        public TimerActionAlgorithmOneInside CreateAddOneInsideAlgorithm<T, P>(SellenorDateTime firstTime,
            SellenorDuration checkInterval,
            TimerActionHandlerParameter<T>.ActorFunction handlerInside, T datahandlerInside,
            TimerActionHandlerParameter<P>.ActorFunction handlerOutside, P datahandlerOutside)
        {
            TimerActionHandler insideHandler = new TimerActionHandlerParameter<T>(handlerInside, datahandlerInside);
            TimerActionHandler outsideHandler = new TimerActionHandlerParameter<P>(handlerOutside, datahandlerOutside);
            var alg = new TimerActionAlgorithmOneInside(firstTime, checkInterval, insideHandler, outsideHandler);
            lock(_lock)
            {
                _actions.Add(alg);
            }
            return alg;
        }

        public static int AddTimeframes(TimerActionAlgorithmOneInside alg, SellenorDateTime firstTime, SellenorTimer times)
        {
            // Counts every item handed to AddItem, including items that AddItem rejects for a null
            // or zero duration.
            int cnt = 0;
            foreach(var item in times.Items)
            {
                alg.AddItem(item);
                cnt++;
            }
            return cnt;
        }

        public static void AddTimeframe(TimerActionAlgorithmOneInside alg,
            SellenorDateTime firstTime, SellenorDuration interval, SellenorDuration duration)
        {
            SellenorTimerItem item = new SellenorTimerItemStartAndInterval(string.Empty, firstTime, interval);
            // The item needs a duration, because AddItem rejects items without one.
            item.Duration = duration;
            alg.AddItem(item);
        }

        public void Stop()
        {
            // Takes effect at the next Process call; a round already in progress finishes.
            _stop = true;
        }

        public void Clear()
        {
            lock(_lock)
            {
                _actions.Clear();
            }
        }

        public bool Process()
        {
            if (_stop)
            {
                return false; // false will stop loop in other
                // function ProcessInfinite
            }

            // Every algorithm in one round is checked against the same UTC time.
            SellenorDateTime now = SellenorDateTime.UtcNow;

            lock(_lock)
            {
                // Loops over a copy because the lock is reentrant. Without the copy, a callback on
                // this thread that adds or clears actions would change the list while it is being
                // enumerated.
                foreach (var handler in new List<TimerActionAlgorithm>(_actions))
                {
                    bool stopAll = !handler.Process(now);
                    if (stopAll)
                    {
                        // Later algorithms are skipped in this round, and the stop flag keeps any
                        // further rounds from running.
                        _stop = true;
                        return false;
                    }
                }
            }

            return true;
        }

        public void ProcessInfinite(int sleepMilliseconds)
        {
            while(Process())
            {
                // Polling uses a fixed pause, so an action fires up to one sleep period after its
                // time.
                System.Threading.Thread.Sleep(sleepMilliseconds);
            }
        }
    }
}
