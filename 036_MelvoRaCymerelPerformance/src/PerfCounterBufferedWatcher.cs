/*
 * Adds a fixed-size ring of timestamped integer samples to the periodic counter watcher. The ring
 * can be read out as one text line per entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using MelvoRa.Cymerel.Collections;

namespace MelvoRa.Cymerel.Performance
{
    public class PerfCounterBufferedWatcher : PerfCounterWatcher
    {
        /// <summary>
        /// Capacity comes from bufferSize, which defaults to 10.
        /// </summary>
        private readonly RingArray<BufferVals> _buffer;

        public PerfCounterBufferedWatcher (string perfCounterCategory, string perfCounterName, string instanceName, string computerName = null, int bufferSize = 10, int checkInterval = 1, NotifyCounterValueFunc notifyCounterValue = null, object notifyCounterValueFuncData = null) : base (perfCounterCategory, perfCounterName, instanceName, computerName, checkInterval, notifyCounterValue, notifyCounterValueFuncData)
        {
            _buffer = new RingArray<BufferVals> (bufferSize);
        }

        /// <summary>
        /// Each entry becomes its local time in the sortable pattern, a comma, then the value.
        /// Entries appear in the order the ring enumerates them.
        /// </summary>
        public List<string> GetValues ()
        {
            return _buffer.Select (val => $"{val.Time.ToString (CultureInfo.InvariantCulture.DateTimeFormat.SortableDateTimePattern)},{val.Val}").ToList ();
        }

        private sealed class BufferVals
        {
            public DateTime Time;
            public readonly int Val;

            /// <summary>
            /// The timestamp is taken in local time when the sample object is built, not when the
            /// counter was read.
            /// </summary>
            public BufferVals (int value)
            {
                Time = DateTime.Now;
                Val = value;
            }
        }
    }
}
