/*
 * Schedules a run at a fixed time of day on a set of weekdays. The WeekDay mask becomes a list of
 * day numbers (Sunday 0, Monday 1 to Saturday 6) for the searches, and turns back into the mask
 * integer when serialized. LastTime and NextTime first test today against the run time, then walk
 * day by day until they reach a listed day. Unlike the monthly items, these searches have no step
 * limit and never read or clear Good.
 */
namespace MelvoRa.Cymerel.Timer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    using Util;

    /// <summary>
    /// Instance to load and calculate weekly repetition of a commend
    /// </summary>
    [DebuggerDisplay("Weekly: {Weekdays,nq} at {TimeOfDay.ToString(),nq}")]
    public class SellenorTimerItemWeekly : SellenorTimerItem
    {
        #region private

        /// <summary>
        /// Day numbers built only by DayMask2SellenorDateTimeDays, so each value is in 0..6 and
        /// appears at most once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IList<int> _days;
        #endregion

        #region constructors
        /// <param name="days">Weekday(s)-Mask (WeekdayMaskToFEDay)</param>
        /// <param name="timeOfDay">time of day in minutes</param>
        /// <param name="duration">time how long to execute</param>
        public SellenorTimerItemWeekly(SellenorTimer.WeekDay days, SellenorDuration timeOfDay, SellenorDuration duration) : base(String.Empty, TimerType.WeeklyRepetition)
        {
            _days = DayMask2SellenorDateTimeDays(days);
            TimeOfDay = timeOfDay;
            Duration = duration;
        }

        private SellenorTimerItemWeekly(string comment, SellenorDuration timeOfDay, IList<int> days) : base(comment, TimerType.WeeklyRepetition)
        {
            TimeOfDay = timeOfDay;
            _days = days;
        }
        #endregion

        #region attributes
       public SellenorDuration TimeOfDay { get; }
        public SellenorTimer.WeekDay Weekdays { get { return SellenorDateTimeDays2DayMask(_days); } }
        #endregion

        public static SellenorTimerItemWeekly Create(string comment, SellenorStringCollection col)
        {
            // Needs at least minutes and mask; the duration may be missing.
            if (col.Count < 2)
                return null;
            SellenorTimerItem.Extract4Values(col, out var smin, out var sweek, out _, out var sduration);
            // long.Parse throws on an empty or non-numeric minutes field.
            SellenorDuration min = SellenorDuration.FromMinutes(long.Parse(smin));
            SellenorTimer.WeekDay week = (SellenorTimer.WeekDay)Enum.Parse(typeof(SellenorTimer.WeekDay), sweek);
            // The mask field is the integer that AsStringInternal writes, e.g. 31 for Monday to
            // Friday, which becomes days 1..5.
            return new SellenorTimerItemWeekly(comment, min, DayMaskString2SellenorDateTimeDays(sweek)) { Duration = SellenorDuration.Parse(sduration) };
        }

        protected override void AsStringInternal(ref SellenorStringCollection col)
        {
            col.Add(TimeOfDay.TotalMinutes.ToString());
            col.Add(SellenorDateTimeDays2DayMaskString(_days));
            col.Add(string.Empty);
        }

        #region privates

        /// <summary>
        /// cals the latest timestamp with repetition definition
        /// </summary>
        internal override SellenorDateTime LastTime(SellenorDateTime now)
        {
            if (0 == _days.Count)
                return SellenorDateTime.InvalidDateTime;
            SellenorDateTime localNow = now.AsLOCAL();
            int day = localNow.DayOfWeek;
            // Today's run counts as last only if its time is strictly before now. Example: Monday
            // and Wednesday at 08:00. On Wednesday at 07:00, or at exactly 08:00, the walk goes
            // back to Monday 08:00; at 09:00 it returns Wednesday 08:00.
            if (_days.Contains(day) && (TimeOfDay < localNow.TimeOfDay))
            {
                // Converted to UTC only when now was not local, so the result has the same kind as
                // the input.
                SellenorDateTime result = localNow.Date + TimeOfDay;
                return now.IsLocalTime ? result : result.AsUTC();
            }

            SellenorDateTime hit = localNow - SellenorDuration.FromDays(1);
            // Ends only on a listed day and relies on _days being non-empty, which is checked
            // above.
            while (!_days.Contains(hit.DayOfWeek))
            {
                hit -= SellenorDuration.FromDays(1);
            }
            SellenorDateTime hitTime = hit.Date + TimeOfDay;
            return now.IsLocalTime ? hitTime : hitTime.AsUTC();
        }

        internal override SellenorDateTime NextTime(SellenorDateTime now)
        {
            if (0 == _days.Count)
                return SellenorDateTime.InvalidDateTime;
            SellenorDateTime localNow = now.AsLOCAL();
            int day = localNow.DayOfWeek;
            // Today's run is next while its time is now or later, so at exactly the run time
            // NextTime and LastTime point at different days.
            if (_days.Contains(day) && (TimeOfDay >= localNow.TimeOfDay))
            {
                SellenorDateTime result = localNow.Date + TimeOfDay;
                return now.IsLocalTime ? result : result.AsUTC();
            }

            // Starts with tomorrow, because today was either not listed or its run time has
            // passed.
            SellenorDateTime hit = localNow + SellenorDuration.FromDays(1);
            while (!_days.Contains(hit.DayOfWeek))
            {
                hit += SellenorDuration.FromDays(1);
            }
            SellenorDateTime hitTime = hit.Date + TimeOfDay;
            return now.IsLocalTime ? hitTime : hitTime.AsUTC();
        }

        private static IList<int> DayMaskString2SellenorDateTimeDays(string days_str)
        {
            // Enum.Parse accepts a number or comma-separated names and throws on anything else,
            // including an empty string.
            return DayMask2SellenorDateTimeDays((SellenorTimer.WeekDay)Enum.Parse(typeof(SellenorTimer.WeekDay), days_str));
        }

        private static IList<int> DayMask2SellenorDateTimeDays(SellenorTimer.WeekDay days)
        {
            List<int> intDays = new List<int>();
            if ((days & SellenorTimer.WeekDay.wdayMonday) != 0) intDays.Add(FEDayToSellenorDateTime(SellenorTimer.WeekDay.wdayMonday));
            if ((days & SellenorTimer.WeekDay.wdayTuesday) != 0) intDays.Add(FEDayToSellenorDateTime(SellenorTimer.WeekDay.wdayTuesday));
            if ((days & SellenorTimer.WeekDay.wdayWednesday) != 0) intDays.Add(FEDayToSellenorDateTime(SellenorTimer.WeekDay.wdayWednesday));
            if ((days & SellenorTimer.WeekDay.wdayThursday) != 0) intDays.Add(FEDayToSellenorDateTime(SellenorTimer.WeekDay.wdayThursday));
            if ((days & SellenorTimer.WeekDay.wdayFriday) != 0) intDays.Add(FEDayToSellenorDateTime(SellenorTimer.WeekDay.wdayFriday));
            if ((days & SellenorTimer.WeekDay.wdaySaturday) != 0) intDays.Add(FEDayToSellenorDateTime(SellenorTimer.WeekDay.wdaySaturday));
            // Sunday maps to 0 through the default branch of FEDayToSellenorDateTime.
            if ((days & SellenorTimer.WeekDay.wdaySunday) != 0) intDays.Add(FEDayToSellenorDateTime(SellenorTimer.WeekDay.wdaySunday));
            return intDays;
        }

        private static string SellenorDateTimeDays2DayMaskString(IList<int> days)
        {
            return ((int)SellenorDateTimeDays2DayMask(days)).ToString();
        }

        private static SellenorTimer.WeekDay SellenorDateTimeDays2DayMask(IList<int> days)
        {
            SellenorTimer.WeekDay weekday = SellenorTimer.WeekDay.wdayEmpty;
            foreach (int weekday0 in days)
            {
                // Inverse mapping: 0 becomes wdaySunday, so the list [0, 6] gives the weekend mask
                // 96.
                SellenorTimer.WeekDay value = SellenorDateTimeToFEDay(weekday0);
                weekday |= value;
            }
            return weekday;
        }
        #endregion
    }
}
