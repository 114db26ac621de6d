using System;
using System.Collections.Generic;
using MelvoRa.Cymerel.Util;
using System.Diagnostics;
namespace MelvoRa.Cymerel.Timer
{
    /// <summary>
    /// Basic class for all timer definitions
    /// </summary>
    public abstract class SellenorTimerItem
    {
        /// <summary>
        /// Different type of timers 
        /// </summary>
        public enum TimerType
        {
            /// <summary>
            /// undefined
            /// </summary>
            Default = 0,
            /// <summary>
            /// Default and WeeklyRepetition share 0, so a default-initialized type reads as weekly.
            /// The numbers are written into saved text and must stay stable.
            /// </summary>
            WeeklyRepetition = 0,
            MonthlyRepetitionMonthdays = 1,
            MonthlyRepetitionWeekdays = 2,
            StartTimeAndInterval = 3
        }

        protected abstract void AsStringInternal(ref SellenorStringCollection col );

        /// <summary>
        /// Calculate the last time after now.
        /// </summary>
        /// <returns>the calculated time, SellenorDateTime.InvalidDateTime if not possible</returns>
        internal abstract SellenorDateTime LastTime(SellenorDateTime now);

        /// <summary>
        /// Calculate the next time after now.
        /// </summary>
        /// <returns>the calculated time, SellenorDateTime.InvalidDateTime if not possible</returns>
        internal abstract SellenorDateTime NextTime(SellenorDateTime now);

        /// <summary>
        /// Set to false by a bounded search that found no match; after that the item is skipped by
        /// SellenorTimer and the monthly items return InvalidDateTime.
        /// </summary>
        internal bool Good { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never )]
        public static readonly string FieldSplitChar = ";";



        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="comment">some informal text</param>
        /// <param name="type">the specific type</param>
        protected SellenorTimerItem(string comment, TimerType type)
        {
            Good = true;
            Comment = comment;
            Type = type;
        }

        internal string Comment { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never )]
        private string RepetitionType { get { return ((int)Type).ToString(); } }

        public SellenorDuration Duration { get; internal set; }

        public TimerType Type { get; private set; }

        /// <summary>
        /// String encoded representation
        /// </summary>
        /// <param name="durWithMillis">if true, the Ticks will be included</param>
        /// <param name="durWithDays">if true, the days will be included</param>
        public string AsString(bool durWithMillis = true, bool durWithDays = true)
        {
            SellenorStringCollection col = new SellenorStringCollection();
            // Field order type;comment;three type-specific values;duration matches what
            // SellenorTimer.Init and the Create methods read back.
            col.Add(RepetitionType);
            col.Add(Comment);
            AsStringInternal(ref col);
            // A missing or zero duration is written as an empty field, which keeps the field count
            // constant.
            if (null == Duration || Duration == SellenorDuration.Zero)
            {
                col.Add(String.Empty);
            }
            else
            {
                col.Add(Duration.AsString(durWithMillis, durWithDays));
            }
            return String.Join(FieldSplitChar, col);
        }

        /// <summary>
        /// Check if now is in interval of last time an duration-time
        /// </summary>
        internal bool IsInside(SellenorDateTime now)
        {
            // Without a duration a run never counts as in progress. Otherwise now is inside when
            // now <= last + Duration, e.g. last 10:00, duration 30 min, now 10:20 gives true.
            if (null == Duration || SellenorDuration.Zero == Duration)
                return false;
            SellenorDateTime last = LastTime(now) + Duration;
            return now <= last;
        }

        /// <summary>
        /// Extract alway four items from the list
        /// </summary>
        protected static void Extract4Values(SellenorStringCollection col, out string val1, out string val2, out string val3, out string val4)
        {
            // Missing trailing values become empty strings rather than throwing, so callers must
            // handle empty input themselves.
            val1 = val2 = val3 = val4 = string.Empty;
            if (col.Count >= 1) val1 = col[0];
            if (col.Count >= 2) val2 = col[1];
            if (col.Count >= 3) val3 = col[2];
            if (col.Count >= 4) val4 = col[3];
        }
        /// <summary>
        /// Maps a single flag to a day-of-week number 0..6 with Sunday = 0. Combined masks and
        /// wdayEmpty also fall to 0, so pass only one day.
        /// </summary>
        protected static int FEDayToSellenorDateTime(SellenorTimer.WeekDay weekday)
        {
            switch (weekday)
            {
                case SellenorTimer.WeekDay.wdayMonday:
                    return 1;
                case SellenorTimer.WeekDay.wdayTuesday:
                    return 2;
                case SellenorTimer.WeekDay.wdayWednesday:
                    return 3;
                case SellenorTimer.WeekDay.wdayThursday:
                    return 4;
                case SellenorTimer.WeekDay.wdayFriday:
                    return 5;
                case SellenorTimer.WeekDay.wdaySaturday:
                    return 6;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Inverse of FEDayToSellenorDateTime; any number outside 1..6 becomes Sunday.
        /// </summary>
        protected static SellenorTimer.WeekDay SellenorDateTimeToFEDay(int weekday)
        {
            switch (weekday)
            {
                case 1:
                    return SellenorTimer.WeekDay.wdayMonday;
                case 2:
                    return SellenorTimer.WeekDay.wdayTuesday;
                case 3:
                    return SellenorTimer.WeekDay.wdayWednesday;
                case 4:
                    return SellenorTimer.WeekDay.wdayThursday;
                case 5:
                    return SellenorTimer.WeekDay.wdayFriday;
                case 6:
                    return SellenorTimer.WeekDay.wdaySaturday;
                default:
                    return SellenorTimer.WeekDay.wdaySunday;
            }
        }

        internal static TimerType ParseRepetitionType(string val)
        {
            long l = 0;
            // A failed parse leaves 0, which means weekly.
            long.TryParse(val, out l);
            switch (l)
            {
                case 0: return TimerType.WeeklyRepetition;
                case 1: return TimerType.MonthlyRepetitionMonthdays;
                case 2: return TimerType.MonthlyRepetitionWeekdays;
                case 3: return TimerType.StartTimeAndInterval;
            }
            return TimerType.WeeklyRepetition;
        }

        public class Collection : List<SellenorTimerItem> { }
    }
}
