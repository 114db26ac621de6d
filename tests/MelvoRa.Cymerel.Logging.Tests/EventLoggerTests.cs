/*
 * Checks that the process-wide log level filters messages by severity and that an unknown integer
 * level falls back to the given default.
 */
using MelvoRa.Cymerel.Logging;
using Xunit;

namespace MelvoRa.Cymerel.Logging.Tests
{
    public class EventLoggerTests
    {
        [Fact]
        public void LogLevelSwitchFiltersAndFallsBackOnUnknownValues()
        {
            var logger = new EventLogger("NoSuchSource");
            try
            {
                EventLogger.SetLogLevel((int)EventLogger.ELogLevel.llMed, EventLogger.ELogLevel.llHigh);
                Assert.False(logger.DoLogMessage(EventLogger.ELogLevel.llLow));
                Assert.True(logger.DoLogMessage(EventLogger.ELogLevel.llMed));

                // The test expects 3 to be no defined level, so the fallback llsNever applies and
                // even llHigh is dropped.
                EventLogger.SetLogLevel(3, EventLogger.ELogLevel.llsNever);
                Assert.False(logger.DoLogMessage(EventLogger.ELogLevel.llHigh));
                Assert.True(logger.DoLogMessage(EventLogger.ELogLevel.llsNever));
            }
            finally
            {
                // The level is static, so it is reset to llHigh here to keep it from leaking into
                // other tests.
                EventLogger.SetLogLevel((int)EventLogger.ELogLevel.llHigh, EventLogger.ELogLevel.llHigh);
            }
        }
    }
}
