/*
 * Base type for performance-counter failures, with the usual message and inner-exception
 * constructors.
 */
using System;

namespace MelvoRa.Cymerel.Performance
{
    public class PerfCounterException : Exception
    {
        public PerfCounterException () { }
        public PerfCounterException (string message) : base (message) { }
        public PerfCounterException (string message, Exception inner) : base (message, inner) { }
    }
}
