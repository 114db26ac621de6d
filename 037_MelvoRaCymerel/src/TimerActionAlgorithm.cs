/*
 * Defines the scheduling core for timed actions. Process fires an algorithm once its invoke time
 * has passed, applies the handler's result and schedules the next time, measured from after the
 * callback returns. TimerActionAlgorithmAct fires a single handler on the times of one timer item.
 * TimerActionAlgorithmOneInside checks on a fixed interval whether the current time lies inside
 * any of its timeframes, and fires the inside or the outside handler accordingly.
 */
namespace MelvoRa.Cymerel
{
    using System.Collections.Generic;
    using System.Diagnostics;

    using Timer;

    public abstract class TimerActionAlgorithm
    {
        /// <summary>
        /// Fires only if the algorithm is Good, Enabled and its invoke time is strictly before now.
        /// It returns false only for StopAll, which skips rescheduling.
        /// </summary>
        internal bool Process(SellenorDateTime now)
        {
            if (Good) { if (Enabled) { if (InvokeTime < now) 
            {
                // Counts invocations, for debugging only.
                ++Invoked;

                var time = SellenorDateTime.UtcNow;
                var res = Fire(now);
                switch (res)
                {
                    // Disabled algorithms are still rescheduled below but never fire again,
                    // because Enabled is never set back to true apart from Init.
                    case TimerActionHandler.TimerResult.DisableMe:
                        Enabled = false;
                        break;

                    case TimerActionHandler.TimerResult.StopAll:
                        return false;

                    default:
                        break;
                }

                // handles time consuming actors, calculates from time after actors execution
                var execTime = SellenorDateTime.UtcNow - time;
                // For example, with now at 10:00:00 and a callback that takes 2 s, the next time
                // is computed from 10:00:02.
                InvokeTime = NextTime(now + execTime);
            }}}

            return true;
        }

        /// <summary>
        /// Must run before the first Process call; until it does, Enabled is false and nothing
        /// fires.
        /// </summary>
        protected void Init(SellenorDateTime now)
        {
            InvokeTime = NextTime(now);
            Enabled = true;
        }

        protected abstract TimerActionHandler.TimerResult Fire(SellenorDateTime now);

        protected abstract SellenorDateTime NextTime(SellenorDateTime now);

        protected abstract bool Good { get; }

        protected abstract string Name { get; }
        /// <summary>
        /// Starts invalid and gets its first real value from Init.
        /// </summary>
        SellenorDateTime InvokeTime { get; set; } = SellenorDateTime.InvalidDateTime;
        protected bool Enabled { get; private set; }
        int Invoked { get; set; } = 0;
    }

    [DebuggerDisplay("{DisplayString()}")]
    internal class TimerActionAlgorithmAct : TimerActionAlgorithm
    {
        /// <summary>
        /// Init runs here, so the action is scheduled from the given start time as soon as it is
        /// built.
        /// </summary>
        public TimerActionAlgorithmAct(SellenorDateTime now, SellenorTimerItem item, TimerActionHandler handler)
        {
            _item = item;
            _handler = handler;
            Init(now);
        }

        protected override bool Good
        {
            get
            {
                return _item.Good;
            }
        }

        protected override string Name
        {
            get
            {
                return _item.AsString(true, true);
            }
        }

        /// <summary>
        /// A missing handler, or one without a callback, disables this action.
        /// </summary>
        protected override TimerActionHandler.TimerResult Fire(SellenorDateTime now)
        {
            if (_handler == null || !_handler.Good)
            {
                return TimerActionHandler.TimerResult.DisableMe;
            }

            return _handler.Fire();
        }

        protected override SellenorDateTime NextTime(SellenorDateTime now)
        {
            return _item.NextTime(now);
        }

        /// <summary>
        /// Computes the next time from local Now, for debugger display only.
        /// </summary>
        string DisplayString() => !Good ? "Act: (BAD)" : !Enabled ? "Act: (DISABLED)"
                                                          : string.Format("Act at {0}", NextTime(SellenorDateTime.Now));


        [DebuggerDisplay("", Name = "Item")] readonly SellenorTimerItem _item;
        [DebuggerDisplay("", Name = "Handler")] readonly TimerActionHandler _handler;
    }

    [DebuggerDisplay("{DisplayString(),nq}")]
    public class TimerActionAlgorithmOneInside : TimerActionAlgorithm
    {
        /// <summary>
        /// Does not call Init; AllItemsAdded must be called after the timeframes are added to
        /// enable it.
        /// </summary>
        internal TimerActionAlgorithmOneInside(SellenorDateTime firstTime, SellenorDuration checkInterval, TimerActionHandler insideHandler, TimerActionHandler outsideHandler)
        {
            _nextTime = firstTime;
            _checkInterval = checkInterval;
            _insideHandler = insideHandler;
            _outsideHandler = outsideHandler;
            _items = new SellenorTimerItem.Collection();
        }

        /// <summary>
        /// True as soon as any item is Good; with no items it is false, so Process skips the
        /// algorithm.
        /// </summary>
        protected override bool Good
        {
            get
            {
                lock (_readWriteLock)
                {
                    foreach (var i in _items)
                    {
                        if (i.Good)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        protected override string Name
        {
            get
            {
                List<string> a = new List<string>();
                lock (_readWriteLock)
                {
                    foreach (var i in _items)
                    {
                        a.Add(i.AsString(true, true));
                    }
                }

                // For example, two items give "A OR B".
                return string.Join(" OR ", a);
            }
        }

        internal bool AddItem(SellenorTimerItem item)
        {
            // Items with a null or zero duration cannot contain any instant, so they are rejected
            // with false.
            if (null == item.Duration || SellenorDuration.Zero==item.Duration) { return false; }
            lock (_readWriteLock)
            {
                _items.Add(item);
            }

            return true;
        }

        public void AllItemsAdded(SellenorDateTime now) { Init(now);}

        /// <summary>
        /// Disables itself if it has neither handler nor any items. Otherwise it fires the inside
        /// handler when any timeframe contains now and the outside handler when none does.
        /// </summary>
        protected override TimerActionHandler.TimerResult Fire(SellenorDateTime now)
        {
            if (_insideHandler == null && _outsideHandler == null)
            {
                return TimerActionHandler.TimerResult.DisableMe;
            }

            lock(_readWriteLock) { 
                if (_items.Count == 0)
                {
                    return TimerActionHandler.TimerResult.DisableMe;
                }
            }

            if (IsInside(now))
            {
                if (_insideHandler != null && _insideHandler.Good)
                {
                    return _insideHandler.Fire();
                }
            }
            else
            {
                if (_outsideHandler != null && _outsideHandler.Good)
                {
                    return _outsideHandler.Fire();
                }
            }

            // Reached when the chosen handler is missing or has no callback, so the algorithm
            // keeps checking.
            return TimerActionHandler.TimerResult.Continue;
        }

        protected override SellenorDateTime NextTime(SellenorDateTime now)
        {
            // Steps forward by whole check intervals until the time is no longer before now. For
            // example, with a first time of 10:00, an interval of 5 min and now at 10:12, the
            // result is 10:15; with now exactly at 10:10, it stays at 10:10.
            while (now > _nextTime) { _nextTime += _checkInterval;}

            return _nextTime;
        }

        /// <summary>
        /// True if any timeframe contains the given time.
        /// </summary>
        private bool IsInside(SellenorDateTime now)
        {
            lock (_readWriteLock)
            {
                foreach (var i in _items)
                {
                    if (i.IsInside(now)) { return true;}
                }
            }

            return false;
        }

        string DisplayString()
        {
            // The checks run in order, so an empty list shows EMPTY before BAD.
            lock (_readWriteLock) { if (_items.Count == 0) { return "One inside: (EMPTY)"; } }
            if(!Good) { return "One inside: (BAD)"; } 
            if(!Enabled) { return "One inside: (DISABLED)"; }
            return "One inside: Now " + (IsInside(SellenorDateTime.Now) ? "inside" : "outside") + $", next check at {NextTime(SellenorDateTime.Now)}";
        }

        private readonly object _readWriteLock = new object();
        private readonly SellenorDuration _checkInterval;
        private readonly SellenorTimerItem.Collection _items;
        private readonly TimerActionHandler _insideHandler;
        private readonly TimerActionHandler _outsideHandler;
        private SellenorDateTime _nextTime;
    }
}
