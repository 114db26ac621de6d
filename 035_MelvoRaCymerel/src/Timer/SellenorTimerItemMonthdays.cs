namespace MelvoRa.Cymerel.Timer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using Util;

    /// <summary>
    /// Class to implement a repetitive execution on a dedicated day in a month, example: on the
    /// 15th day at 12 o'clock each month, availble for the last ("0") day of each month
    /// </summary>
    [DebuggerDisplay("Monthdays: On day(s) {Days,nq} at {TimeOfDay.ToString(),nq}")]
    public class SellenorTimerItemMonthdays : SellenorTimerItem
    {
        #region private
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IList<int> _days;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const string DaySplitChar = "#";
        #endregion

        #region constructor
        /// <param name="timeOfDay">time in day, converted to minutes</param>
        /// <param name="duration">how long to execute</param>
        /// <param name="days">a list of days, separated with "#" day 0 means last day in month</param>
        public SellenorTimerItemMonthdays(SellenorDuration timeOfDay, SellenorDuration duration, string days) : base(string.Empty, TimerType.MonthlyRepetitionMonthdays)
        {
            // Days is set through its setter, which parses "#"-separated numbers with int.Parse
            // and throws on a non-number or an empty string.
            TimeOfDay = timeOfDay;
            Duration = duration;
            Days = days;
        }

        private SellenorTimerItemMonthdays(string comment, SellenorDuration timeOfDay, IList<int> days) : base(comment, TimerType.MonthlyRepetitionMonthdays)
        {
            TimeOfDay = timeOfDay;
            _days = days;
        }
        #endregion

        #region attributes

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Days { get { return ConvertDays(_days); } private set { _days = ConvertDays(value); } }

       public SellenorDuration TimeOfDay { get; }
        #endregion

        public static SellenorTimerItemMonthdays Create(string comment, SellenorStringCollection col)
        {
            if (col.Count < 2)
                return null;
            string smin, sdays, sduration;
            // Fields: minutes of day, "#"-separated days, an unused field, then the duration.
            SellenorTimerItem.Extract4Values(col, out smin, out sdays, out _, out sduration);
            int nmin;
            int.TryParse(smin, out nmin);
            SellenorDuration min = SellenorDuration.FromMinutes(nmin);
            List<int> days = new List<int>();
            // Non-numeric parts are skipped here, unlike ConvertDays(string), which throws on
            // them.
            foreach (string sday in sdays.Split(DaySplitChar.ToCharArray()))
            {
                int nday;
                if (int.TryParse(sday, out nday))
                    days.Add(nday);
            }
            return new SellenorTimerItemMonthdays(comment, min, days) { Duration = SellenorDuration.Parse(sduration) };
        }

        protected override void AsStringInternal(ref SellenorStringCollection col)
        {
            col.Add(TimeOfDay.TotalMinutes.ToString());
            col.Add(Days);
            // Unused field, written so the duration stays in the sixth position.
            col.Add(string.Empty);
        }

        /// <summary>
        /// Convert a list of days in to a separated string sequence (day separation char is #)
        /// </summary>
        public static string ConvertDays(IList<int> days)
        {
            IEnumerable<string> col = days.Select(i => i.ToString());
            return String.Join(DaySplitChar, col);
        }

        /// <summary>
        /// Convert a string sequence in to a separated of days (day separation char is #)
        /// </summary>
        public static List<int> ConvertDays(string days)
        {
            return days.Split(DaySplitChar.ToCharArray()).Select(s => int.Parse(s)).ToList();
        }

        #region privates
        /// <summary>
        /// implements an algorithm for the last matching day, can return invalid date time if the
        /// current isn't in the "good" state
        /// </summary>
        internal override SellenorDateTime LastTime(SellenorDateTime now)
        {
            if ((0 == _days.Count) || (!Good))
                return SellenorDateTime.InvalidDateTime;

            SellenorDateTime localNow = now.AsLOCAL();
            SellenorDateTime result;
            // At or before today's time, today's run has not happened yet, so the search starts
            // yesterday; otherwise today is a candidate.
            if (TimeOfDay >= localNow.TimeOfDay)
                result = FindTime(localNow - SellenorDuration.FromDays(1), false);
            else
                result = FindTime(localNow, false);

            // The search runs in local time and the result goes back to the kind of the input, so
            // a UTC input gives a UTC result.
            if (now.IsLocalTime)
                return result;
            return result.AsUTC();
        }

        /// <summary>
        /// implements an algorithm for the next most matching day, can return invalid date time if
        /// the current isn't in the "good" state
        /// </summary>
        internal override SellenorDateTime NextTime(SellenorDateTime now)
        {
            if ((0 == _days.Count) || (!Good))
                return SellenorDateTime.InvalidDateTime;

            SellenorDateTime localNow = now.AsLOCAL();
            SellenorDateTime result;
            // Once today's time has passed, today is excluded and the search starts tomorrow.
            if (TimeOfDay < localNow.TimeOfDay)
                result = FindTime(localNow + SellenorDuration.FromDays(1), true);
            else
                result = FindTime(localNow, true);

            if (now.IsLocalTime)
                return result;
            return result.AsUTC();
        }

        /// <summary>
        /// calculates a matched day with forwarding or backwarding. this methode will set the
        /// state to !Good in case of no possible result
        /// </summary>
        private SellenorDateTime FindTime(SellenorDateTime start, bool forward)
        {
            SellenorDuration advance = SellenorDuration.FromDays(forward ? 1 : -1);
            // max 100 days to search
            int counter = 100;
            while (counter > 0)
            {
                // day == 0 matches the last day in month
                if (_days.Contains(start.Day) || (start.IsLastDayOfMonth && _days.Contains(0)))
                {
                    // Day 0 matches the month's last day, e.g. 28 February or 30 April.
                    return start.Date + TimeOfDay;
                }
                counter--;
                start += advance;
            }
            // Marks the item as permanently failed, so later calls return InvalidDateTime without
            // searching again.
            Good = false;
            return SellenorDateTime.InvalidDateTime;
        }
        #endregion
    }
}
