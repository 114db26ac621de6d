/*
 * Checks at a fixed interval whether the current time lies inside any of a set of timeframes. If
 * it does, the inside handler fires; otherwise the outside handler fires. Timeframes with a
 * duration are added through AddItem, and AllItemsAdded enables the algorithm and sets its first
 * check time. One lock guards item access, and the check time moves forward in whole intervals
 * from the first time.
 */
using System.Diagnostics;
using System.Collections.Generic;
using MelvoRa.Cymerel.Timer;

namespace MelvoRa.Cymerel
{

    [DebuggerDisplay("{DisplayString(),nq}")]
    public class TimerActionAlgorithmOneInside : TimerActionAlgorithm
    {
        private readonly SellenorDuration        _checkInterval;
        private readonly TimerActionHandler _handlerIn;
        private readonly SellenorTimerItem.Collection _items;
        private readonly object             _readWriteLock = new object();
        private readonly TimerActionHandler _handlerOut;
        /// <summary>
        /// Holds the next check time, which NextTime moves forward in steps of _checkInterval.
        /// </summary>
        private          SellenorDateTime        _nextTime;


        internal TimerActionAlgorithmOneInside(SellenorDateTime firstTime, SellenorDuration checkInterval
            , TimerActionHandler insideHandler, TimerActionHandler outsideHandler)
        {
            _nextTime = firstTime;
            _checkInterval = checkInterval;
            _handlerIn = insideHandler;
            _handlerOut = outsideHandler;
            _items = new SellenorTimerItem.Collection();
        }


        protected override bool Good
        {
            get
            {
                // Locks on _readWriteLock, as AddItem and IsInside do, so these
                // exclude each other.
                lock(_readWriteLock)
                {
                    foreach (var item in _items)
                    {
                        if (item.Good)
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
                
                List<string> names = new List<string>();
                    lock(_readWriteLock)
                    {
                        foreach (var item in _items)
                        {
                            names.Add(item.AsString(true, true));
                        }
                    }
                return string.Join(" OR ", names);
            }
        }


        internal bool AddItem(SellenorTimerItem item)
        {
            // A timeframe needs a duration to have an inside, so items without one are rejected
            // and false is returned.
            if (null == item.Duration || SellenorDuration.Zero == item.Duration)
            {
                return false;
            }

            lock(_readWriteLock)
            {
                _items.Add(item);
            }

            return true;
        }

        public void AllItemsAdded(SellenorDateTime now)
        {
            // Until this is called, Enabled stays false and Process never fires.
            Init(now);
        }

        protected override TimerActionHandler.TimerResult Fire(SellenorDateTime now)
        {
            // If neither handler is set, or there are no timeframes, there is nothing to do and
            // the algorithm disables itself.
            if (null == _handlerIn && null == _handlerOut) return TimerActionHandler.TimerResult.DisableMe;

            lock(_readWriteLock)
            {
                if (_items.Count == 0) return TimerActionHandler.TimerResult.DisableMe;
            }

            if (IsInside(now))
            {
                if (_handlerIn != null && _handlerIn.Good)
                {
                    return _handlerIn.Fire();
                }
            }
            else
            {
                if (_handlerOut != null && _handlerOut.Good)
                {
                    return _handlerOut.Fire();
                }
            }
            // If the handler for the current side is missing, this check is skipped and the
            // algorithm keeps running.
            return TimerActionHandler.TimerResult.Continue;
        }

        /// <summary>
        /// Moves the stored time forward in whole intervals until it is not earlier than now, and
        /// keeps the result for later calls. For example, first time 10:00, interval 15 min and now
        /// 10:37 step through 10:15 and 10:30 to 10:45. The interval must be positive for the loop
        /// to end once now is past the stored time.
        /// </summary>
        protected override SellenorDateTime NextTime(SellenorDateTime now)
        {
            while (now > _nextTime) _nextTime += _checkInterval;
            return _nextTime;
        }

        private bool IsInside(SellenorDateTime now)
        {
            lock(_readWriteLock)
            {
                // One matching timeframe is enough to count as inside.
                foreach (var item in _items)
                {
                    if (item.IsInside(now))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private string DisplayString()
        {
            lock (_readWriteLock)
            {
                if (_items.Count == 0)
                {
                    return "One inside: (EMPTY)";
                }
            }
            
            if (! Good)
            {
                return "One inside: (BAD)";
            }

            if (! Enabled)
            {
                return "One inside: (DISABLED)";
            }

            return $"One inside: Now {(IsInside(SellenorDateTime.Now) ?  "inside" : "outside")}" + 
                $", next check at {NextTime(SellenorDateTime.Now)}";
        }
    }
}
