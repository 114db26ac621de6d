/*
 * Converts Stopwatch timestamp differences into TimeSpan ticks, as the timing code in
 * PermissionServices uses to turn elapsed time into milliseconds.
 */
using System;
using System.Diagnostics;

namespace MethodTimer
{
    static class MethodTimerHelper
    {
        /// <summary>
        /// TimeSpan ticks per Stopwatch unit, divided as a double so a fraction is kept; for
        /// example, a 10 MHz Stopwatch gives 10,000,000 / 10,000,000 = 1.0.
        /// </summary>
        internal static readonly double TimestampToTicks = TimeSpan.TicksPerSecond / (double)Stopwatch.Frequency;
    }
}
