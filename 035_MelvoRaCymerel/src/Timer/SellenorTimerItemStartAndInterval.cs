/*
 * Schedules runs at a fixed interval from a configured start time. Create reads start, interval
 * and duration, and the constructor at once moves the cached _start forward to the latest
 * boundary. NextTime adds one interval to the start that LastTime has moved forward.
 * _originalStart keeps the configured value, which is what gets serialized and what the
 * before-start check compares against.
 */
namespace MelvoRa.Cymerel.Timer
{
    using System.Diagnostics;

    using Util;

    [DebuggerDisplay("Interval: Every {_interval.ToString(),nq} starting {_start.AsLOCAL().AsString(),nq}")]
    internal class SellenorTimerItemStartAndInterval : SellenorTimerItem
    {
        #region private

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly SellenorDateTime _originalStart;

        /// <summary>
        /// Latest interval boundary reached so far. LastTime only ever moves it forward, so a later
        /// call with an earlier now still gets the later value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime _start;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly SellenorDuration _interval;
        #endregion

        #region ctor
        /// <param name="comment">some informal text</param>
        /// <param name="start">the global start</param>
        /// <param name="interval">the interval for next execution</param>
        internal SellenorTimerItemStartAndInterval(string comment, SellenorDateTime start, SellenorDuration interval) : base(comment, TimerType.StartTimeAndInterval)
        {
            _originalStart = new SellenorDateTime(start);
            _start = start;
            _interval = interval;

            // update last time to actual interval
            LastTime(SellenorDateTime.Now);
        }
        #endregion

        internal static SellenorTimerItemStartAndInterval Create(string comment, SellenorStringCollection col)
        {
            SellenorTimerItem.Extract4Values(col, out var sstart, out var sinterval, out _, out var sduration);
            // The start string must be a time SellenorDateTime.Parse accepts; an unparsable interval
            // becomes zero, which LastTime does not step by.
            SellenorDateTime start = SellenorDateTime.Parse(sstart, false);
            SellenorDuration interval = SellenorDuration.Parse(sinterval);
            return new SellenorTimerItemStartAndInterval(comment, start, interval) { Duration = SellenorDuration.Parse(sduration) };
        }

        protected override void AsStringInternal(ref SellenorStringCollection col)
        {
            col.Add(_originalStart.AsString(true, false));
            col.Add(_interval.ToString());
            col.Add(string.Empty);
        }

        internal override SellenorDateTime LastTime(SellenorDateTime now)
        {
            SellenorDateTime localNow = now.AsUTC();
            if (_originalStart >= localNow)
                return SellenorDateTime.InvalidDateTime;
            // Steps while the next boundary is still strictly before now; the first condition
            // stops the loop when the interval is zero or negative. Example: start 08:00, interval
            // 1h, now 10:30 steps to 09:00 and then 10:00, and stops there because 11:00 is not
            // before 10:30. With now exactly 10:00 it stops at 09:00.
            while (_start < _start + _interval && _start + _interval < localNow)
            {
                _start += _interval;
            }
            return now.IsLocalTime ? _start.AsLOCAL() : _start;
        }

        internal override SellenorDateTime NextTime(SellenorDateTime now)
        {
            SellenorDateTime localNow = now.AsUTC();
            if (_originalStart >= localNow)
                return now.IsLocalTime ? _originalStart.AsLOCAL() : _originalStart;
            // Example: at 10:30 with hourly steps from 08:00 this gives 11:00.
            return LastTime(now) + _interval;
        }
    }
}
