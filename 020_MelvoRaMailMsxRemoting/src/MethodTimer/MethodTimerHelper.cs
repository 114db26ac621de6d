/*
 * Computes, once at type initialization, the factor that turns Stopwatch timestamps into
 * 100-nanosecond TimeSpan ticks.
 */
using System.Runtime.InteropServices;

namespace MethodTimer
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal static class MethodTimerHelper
    {
        internal static readonly double TimestampToTicks;

        static MethodTimerHelper()
        {
            // With a 10,000,000 Hz frequency the factor is 1.0, and with 3,000,000 Hz it is about
            // 3.33.
            TimestampToTicks = 10 * 1000.0 * 1000.0 / System.Diagnostics.Stopwatch.Frequency;
        }
    }
}
