/*
 * Fires one handler on the schedule of one timer item. It takes the next invoke time from the item
 * and counts as good only while the item is good.
 */
using System.Diagnostics;
using MelvoRa.Cymerel.Timer;

namespace MelvoRa.Cymerel
{
    [DebuggerDisplay("{DisplayString()}")]
    internal class TimerActionAlgorithmAct : TimerActionAlgorithm
    {
        [DebuggerDisplay("", Name = "Handler")]
        private readonly TimerActionHandler _handler;

        [DebuggerDisplay("", Name = "Item")]
        private readonly SellenorTimerItem _item;

        public TimerActionAlgorithmAct(SellenorDateTime now, SellenorTimerItem item, TimerActionHandler handler)
        {
            _item = item;
            _handler = handler;
            // The algorithm is enabled from construction, and the item supplies the first invoke
            // time relative to now.
            Init(now);
        }

        protected override bool Good => _item.Good;


        protected override string Name => _item.AsString(true, true);

        protected override TimerActionHandler.TimerResult Fire(SellenorDateTime now)
        {
            // A missing or bad handler disables this algorithm instead of failing.
            if (_handler == null || ! _handler.Good)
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
        /// Gives the debugger text that reports bad, disabled, or the next time based on the local
        /// clock.
        /// </summary>
        private string DisplayString()
        {
            if (! Good)
            {
                return $"Act: (BAD)";
            }

            if (! Enabled)
            {
                return $"Act: (DISABLED)";
            }

            return $"Act at {NextTime(SellenorDateTime.Now)}";
        }
    }
}
