/*
 * Schedules a monthly run on one weekday in chosen weeks of the month, counted from the start
 * (1..5) or from the end (-1..-5). Create and AsStringInternal read and write the fields
 * minutes;weekday;ordinals, and the base class handles the duration. LastTime and NextTime choose
 * a starting day by whether today's run time has passed, then hand it to FindTime. FindTime moves
 * to the weekday and then steps week by week. A failed 20-week search clears Good, after which
 * both methods return InvalidDateTime.
 */
namespace MelvoRa.Cymerel.Timer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Util;

    /// <summary>
    /// Timer for monthly repetition, mixture of weekly and monthly
    /// </summary>
    [DebuggerDisplay("Weekdays: On {Ordinals,nq} {Weekday} at {TimeOfDay.ToString(),nq}")]
    public class SellenorTimerItemWeekdays : SellenorTimerItem
    {
        #region privates

        /// <summary>
        /// Day number from FEDayToSellenorDateTime: Monday 1 through Saturday 6, and 0 for Sunday
        /// or for any value that is not a single known day. FindTime compares it with DayOfWeek.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _weekday;

        // positive numbers are the weekday-index from start-month ([1..5]),
        // negative numbers are the weekday-index from end-month ([-1..-5])
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<int> _ordinals;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private const string OrdinalSplitChar = "#";
        #endregion

        #region ctor
        /// <param name="weekday">one (FE0S2-Formatted) weekday</param>
        /// <param name="timeOfDay">time in for latest relation to weekday</param>
        /// <param name="duration">how long to execute each time</param>
        public SellenorTimerItemWeekdays(SellenorTimer.WeekDay weekday, SellenorDuration timeOfDay, SellenorDuration duration, string ordinals) : base(String.Empty, TimerType.MonthlyRepetitionWeekdays)
        {
            _weekday = FEDayToSellenorDateTime(weekday);
            TimeOfDay = timeOfDay;
            Duration = duration;
            // The setter parses with int.Parse, so an empty string or any non-numeric segment
            // throws here, while Create skips such segments.
            Ordinals = ordinals;
        }

        private SellenorTimerItemWeekdays(string comment, SellenorDuration timeOfDay, SellenorTimer.WeekDay weekday, List<int> ordinals) : base(comment, TimerType.MonthlyRepetitionWeekdays)
        {
            TimeOfDay = timeOfDay;
            _weekday = FEDayToSellenorDateTime(weekday);
            _ordinals = ordinals;
        }
        #endregion

        #region attributes
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Ordinals { get { return ConvertOrdinals(_ordinals); } private set { _ordinals = ConvertOrdinals(value); } }

       public SellenorDuration TimeOfDay { get; }

        public SellenorTimer.WeekDay Weekday { get { return SellenorDateTimeToFEDay(_weekday); } }
        #endregion

        internal static SellenorTimerItemWeekdays Create(string comment, SellenorStringCollection col)
        {
            // Needs at least minutes, weekday and ordinals; the duration field may be missing, and
            // Extract4Values then gives an empty string.
            if (col.Count < 3)
                return null;
            string sminutes, sweekday, sordinals, sduration;
            SellenorTimerItem.Extract4Values(col, out sminutes, out sweekday, out sordinals, out sduration);
            // long.Parse throws on an empty or non-numeric minutes field.
            SellenorDuration minutes = SellenorDuration.FromMinutes(long.Parse(sminutes));
            // Expects a single-day flag value; a combined mask maps to Sunday through
            // FEDayToSellenorDateTime.
            SellenorTimer.WeekDay weekday = (SellenorTimer.WeekDay)Enum.Parse(typeof(SellenorTimer.WeekDay), sweekday);
            List<int> ordinals = new List<int>();
            foreach (var so in sordinals.Split(OrdinalSplitChar.ToCharArray()))
            {
                int ordinal;
                if (int.TryParse(so, out ordinal))
                    ordinals.Add(ordinal);
            }
            return new SellenorTimerItemWeekdays(comment, minutes, weekday, ordinals) { Duration = SellenorDuration.Parse(sduration) };
        }

        protected override void AsStringInternal(ref SellenorStringCollection col)
        {
            col.Add(TimeOfDay.TotalMinutes.ToString());
            // Writes the numeric flag value, e.g. 4 for Wednesday, which Enum.Parse in Create
            // reads back.
            col.Add(((int)Weekday).ToString());
            col.Add(Ordinals);
        }

        public static string ConvertOrdinals(List<int> ordinals)
        {
            IEnumerable<string> cols = ordinals.Select(i => i.ToString());
            return String.Join("#", cols);
        }

        public static List<int> ConvertOrdinals(string ordinals)
        {
            return ordinals.Split("#".ToCharArray()).Select(s => int.Parse(s)).ToList();
        }

        #region privates
        internal override SellenorDateTime LastTime(SellenorDateTime now)
        {
            if ((0 == _ordinals.Count) || (!Good))
                return SellenorDateTime.InvalidDateTime;

            SellenorDateTime localNow = now.AsLOCAL();
            SellenorDateTime result;
            // When the run time is still ahead of now or equal to it, today cannot count as last,
            // so the backward search starts yesterday; e.g. at 09:00 with a 12:00 run. At exactly
            // 12:00 the result is an earlier day, while NextTime returns today.
            if (TimeOfDay >= localNow.TimeOfDay)
                result = FindTime(localNow - SellenorDuration.FromDays(1), false);
            else
                result = FindTime(localNow, false);

            if (now.IsLocalTime)
                return result;
            return result.AsUTC();
        }

        internal override SellenorDateTime NextTime(SellenorDateTime now)
        {
            if ((0 == _ordinals.Count) || (!Good))
                return SellenorDateTime.InvalidDateTime;

            SellenorDateTime localNow = now.AsLOCAL();
            SellenorDateTime result;
            // If today's run time has already passed, the forward search starts tomorrow.
            if (TimeOfDay < localNow.TimeOfDay)
                result = FindTime(localNow + SellenorDuration.FromDays(1), true);
            else
                result = FindTime(localNow, true);

            if (now.IsLocalTime)
                return result;
            return result.AsUTC();
        }

        private SellenorDateTime FindTime(SellenorDateTime start, bool forward)
        {
            // step to next weekday
            SellenorDuration dayAdvance = SellenorDuration.FromDays(forward ? 1 : -1);
            // step to next week
            SellenorDuration weekAdvance = SellenorDuration.FromDays(forward ? 7 : -7);
            // Moves to the wanted weekday in the search direction, so every later week step lands
            // on that weekday.
            while (start.DayOfWeek != _weekday)
            {
                start += dayAdvance;
            }
            // max 20 weeks to search
            int counter = 20;
            while (counter > 0)
            {
                // very simple algorithm to calculate which week of a month has the weekday
                int availableWeek = (start.Day + 6) / 7;
                // Integer division truncates toward zero, so the last seven days of a month all
                // give -1. In a 31-day month, day 31 gives -1, day 25 gives (25-31-7)/7 = -13/7 =
                // -1, and day 24 gives -2.
                int availableEndWeek = (start.Day - start.LastDayOfMonth.Day - 7) / 7;
                if (_ordinals.Contains(availableWeek) || _ordinals.Contains(availableEndWeek))
                {
                    return start.Date + TimeOfDay;
                }
                counter--;
                start += weekAdvance;
            }
            // Good stays false, so later calls return InvalidDateTime without searching again.
            Good = false;
            return SellenorDateTime.InvalidDateTime;
        }
        #endregion
    }
}
