/*
 * Checks the next firing time computed from encoded timer strings of the weekday, month-day,
 * interval and weekly kinds, formatting each result to the minute so it can be compared as text.
 */
using MelvoRa.Cymerel.Timer;
using Xunit;

namespace MelvoRa.Cymerel.Tests
{
    public class TimerTests
    {
        static string Next(string timer, SellenorDateTime now) =>
            new SellenorTimer(timer).NextTime(now).AsFormattedString("yyyy-MM-dd HH:mm");

        static SellenorDateTime Local(int y, int m, int d, int h) => new SellenorDateTime(y, m, d, h, 0, 0, 0, true);

        [Fact]
        public void WeekdaysFireOnFirstAndLastFridayOfMonth()
        {
            // type 2: 10:00 (600 min) on Friday (16), ordinals first (1) and last (-1)
            const string timer = "\"2;;600;16;1#-1;\"";
            // At 9:00 on a month's first Friday, that day's 10:00 is still ahead; at 11:00 it has
            // passed, so the next match is the month's last Friday.
            Assert.Equal("2026-05-01 10:00", Next(timer, Local(2026, 5, 1, 9)));
            Assert.Equal("2026-05-29 10:00", Next(timer, Local(2026, 5, 1, 11)));
        }

        [Fact]
        public void MonthdaysDayZeroIsLastDayOfMonth()
        {
            // type 1: 08:00 (480 min) on day 15 and on the last day (0)
            const string timer = "\"1;;480;15#0;;\"";
            // With the 15th past, day 0 resolves to the real last day of February, 28 in a common
            // year and 29 in a leap year; once that day's 08:00 has passed, the 15th of the next
            // month follows.
            Assert.Equal("2026-02-28 08:00", Next(timer, Local(2026, 2, 16, 9)));
            Assert.Equal("2028-02-29 08:00", Next(timer, Local(2028, 2, 16, 9)));
            Assert.Equal("2026-03-15 08:00", Next(timer, Local(2026, 2, 28, 9)));
        }

        [Fact]
        public void StartAndIntervalFiresAtStartThenEveryInterval()
        {
            // type 3: start 2030-01-01 00:00 UTC, every 6 hours
            const string timer = "\"3;;2030-01-01 00:00:00;06:00:00;;\"";
            var utc = new SellenorDateTime(2029, 12, 31, 20, 0, 0, 0);
            Assert.Equal("2030-01-01 00:00", Next(timer, utc));
            // At 13:00 the 00:00, 06:00 and 12:00 slots are past, so the next six-hour step is
            // 18:00.
            Assert.Equal("2030-01-01 18:00", Next(timer, new SellenorDateTime(2030, 1, 1, 13, 0, 0, 0)));
        }

        [Fact]
        public void WeeklyEntryWithoutTrailingFieldsIsParsed()
        {
            // type 0: 03:00 (180 min) on Saturday (32), four fields as CreateWithWeeklyRepetition writes them
            Assert.Equal("2026-05-02 03:00", Next("\"0;;180;32\"", Local(2026, 5, 1, 9)));
        }
    }
}
