/*
 * Raised when per-instance counters are requested from a category whose type is not
 * multi-instance.
 */
using System;

namespace MelvoRa.Cymerel.Performance
{
    public class NotMultiInstancePerfCounterException : Exception
    {
        public NotMultiInstancePerfCounterException (string categoryName, string counterName) : base ($"Counter {categoryName}/{counterName} is not of type 'MultiInstance") { }
    }
}
