using MelvoRa.Cymerel;
using System.Diagnostics;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    [DebuggerDisplay("{GetType().Name,nq}: From {Start,nq} until {End,nq}")]
    public sealed class TimeFrame
    {
        /// <summary>
        /// Whole-day durations. Subtracting them keeps the time of day of the value they are
        /// applied to.
        /// </summary>
        private static readonly SellenorDuration OneWeek = SellenorDuration.FromDays(7);
        private static readonly SellenorDuration OneDay = SellenorDuration.FromDays(1);

        private TimeFrame(SellenorDateTime start, SellenorDateTime end)
        {
            Start = start;
            End = end;
        }

        public SellenorDateTime Start { get; }
        public SellenorDateTime End { get; }

        /// <summary>
        /// Evaluated on every access, so each period built in CreateFilterFromPeriod uses its own
        /// current time.
        /// </summary>
        public static SellenorDateTime Now => SellenorDateTime.Now;

        /// <summary>
        /// <para>
        /// Returns a timeframe for today, starting at midnight and ending at <paramref name="now"/> parameter.
        /// The <paramref name="now"/> value is considered limit, that means, the end date will be before or equals to it,
        /// but not after.
        /// </para>
        /// </summary>
        public static TimeFrame CreateToday(SellenorDateTime now)
        {
            var midnight = Midnight(now);
            return new TimeFrame(midnight, now);
        }

        /// <summary>
        /// <para>
        /// Returns a timeframe for the last 24 hours.
        /// The <paramref name="now"/> value is considered limit, that means, the end date will be before or equals to it,
        /// but not after.
        /// </para>
        /// </summary>
        public static TimeFrame CreateLast24Hours(SellenorDateTime now)
        {
            return new TimeFrame(now - OneDay, now);
        }

        /// <summary>
        /// <para>
        /// From monday midnight to <paramref name="now"/> value as limit.
        /// </para>
        /// </summary>
        public static TimeFrame CreateThisWeek(SellenorDateTime now)
        {
            var midnight = Midnight(now);
            // Steps back a day at a time until the week-start day. On that day itself, the start
            // is today's midnight. If StartOfWeek is Monday, Wednesday 15:00 gives a start at
            // Monday 00:00.
            while (SellenorDateTime.StartOfWeek != midnight.DayOfWeek)
            {
                midnight -= OneDay;
            }

            return new TimeFrame(midnight, now);
        }

        /// <summary>
        /// <para>
        /// Returns a timeframe for the last 7 days, starting at midnight one week before the
        /// <paramref name="now"/> value and ending at this date.
        /// </para>
        /// </summary>
        public static TimeFrame CreateLast7Days(SellenorDateTime now)
        {
            var midnight = Midnight(now);
            // This spans about seven and a half days, not seven. For example, Wednesday 15:00
            // gives a start at the previous Wednesday 00:00.
            var start = midnight - OneWeek;
            return new TimeFrame(start, now);
        }

        /// <summary>
        /// <para>
        /// Returns a timeframe for the last week, starting one week before monday midnight,
        /// ending at monday midnight.
        /// </para>
        /// </summary>
        public static TimeFrame CreateLastWeek(SellenorDateTime now)
        {
            var tw = CreateThisWeek(now);
            // Exactly the seven days before the start of this week, ending where thisweek begins.
            return new TimeFrame(tw.Start - OneWeek, tw.Start);
        }

        /// <summary>
        /// <para>
        /// Returns a timeframe for all weeks before this week, starting at minimum SellenorDatetime and ending at monday midnight of this week.
        /// </para>
        /// </summary>
        public static TimeFrame CreateLastWeeks(SellenorDateTime now)
        {
            var tw = CreateThisWeek(now);
            return new TimeFrame(SellenorDateTime.MinValue, tw.Start);
        }

        private static SellenorDateTime Midnight(SellenorDateTime now)
        {
            // Keeps the date and drops the time. The false flag matches the other SellenorDateTime
            // constructions in this library.
            return new SellenorDateTime(new System.DateTime(now.Year, now.Month, now.Day), false);
        }

        /// <summary>
        /// <para>
        /// Returns a filter for a given named period.
        /// </para>
        /// <para>
        /// Supported periods are follows:
        /// <list type="table">
        /// <item>
        /// <term>today</term>
        /// <description>Today, starting at midnight.</description>
        /// </item>
        /// <item>
        /// <term>last24hours</term>
        /// <description>Last 24 hours.</description>
        /// </item>
        /// <item>
        /// <term>thisweek</term>
        /// <description>This week, starting at monday midnight.</description>
        /// </item>
        /// <item>
        /// <term>last7days</term>
        /// <description>Last 7 days, starting at midnight one week ago.</description>
        /// </item>
        /// <item>
        /// <term>lastweek</term>
        /// <description>From last monday until this monday midnight.</description>
        /// </item>
        /// <item>
        /// <term>lastweeks</term>
        /// <description>All weeks before this week.</description>
        /// </item>
        /// <item>
        /// <term>all</term>
        /// <description>No filter - or you can use an empty or <see langword="null"/> value.</description>
        /// </item>
        /// </list>
        /// </para>
        /// </summary>        
        public static TimeFrame CreateFilterFromPeriod(string period)
        {
            // "all", blank or null gives null, meaning no time restriction.
            if (string.IsNullOrWhiteSpace(period) || period.Equals("all", System.StringComparison.OrdinalIgnoreCase))
                return null;

            // Uses a culture-dependent lower case, unlike the ordinal check for "all" above.
            switch (period.ToLower())
            {
                case "today":
                    return CreateToday(Now);

                case "last24hours":
                    return CreateLast24Hours(Now);

                case "thisweek":
                    return CreateThisWeek(Now);

                case "last7days":
                    return CreateLast7Days(Now);

                case "lastweek":
                    return CreateLastWeek(Now);

                case "lastweeks":
                    return CreateLastWeeks(Now);
            }

            // Any other name throws, so callers must handle the exception.
            throw new IllegalTimePeriodException(period);
        }
    }
}
