/*
 * Holds the factor that turns Stopwatch timestamp differences into TimeSpan ticks. It is computed
 * once from the counter frequency.
 */
using System;
// ReSharper disable once CheckNamespace
namespace MethodTimer
{
    static class MethodTimerHelper
    {
        internal static readonly double TimestampToTicks;

        static MethodTimerHelper()
        {
            TimestampToTicks = TimeSpan.TicksPerSecond / (double)System.Diagnostics.Stopwatch.Frequency;
        }
    }
}
