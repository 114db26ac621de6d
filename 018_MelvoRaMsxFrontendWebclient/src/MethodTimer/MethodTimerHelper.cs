/*
 * Holds one factor, TimeSpan.TicksPerSecond / Stopwatch.Frequency, that turns Stopwatch timestamps
 * into TimeSpan ticks.
 */
using System;
using System.Diagnostics;

namespace MethodTimer
{
    internal static class MethodTimerHelper
    {
        internal static readonly double TimestampToTicks = TimeSpan.TicksPerSecond / (double)Stopwatch.Frequency;
    }
}
