using System;
using System.Diagnostics;

namespace MethodTimer
{
	/// <summary>
	/// Helper for creating <see cref="System.TimeSpan"/>es
	/// </summary>
	internal static class MethodTimerHelper
	{
		// ReSharper disable once CommentTypo
		/// <summary>
		/// Static Constructor
		/// </summary>
		static MethodTimerHelper()
		{
			// Converts Stopwatch ticks to 100 ns TimeSpan ticks; for example, a frequency of
			// 10,000,000 gives a factor of 1.0, and 3,000,000 gives about 3.33.
			TimestampToTicks = TimeSpan.TicksPerSecond / (double) Stopwatch.Frequency;
		}

		/// <summary>
		/// Function to convert Stopwatch's Ticks to TimeSpan's Ticks
		/// </summary>
		internal static readonly double TimestampToTicks;
	}
}
