/*
 * Failure to build the per-instance counters of a category, which keeps whatever went wrong as the
 * inner exception.
 */
using System;

namespace MelvoRa.Cymerel.Performance
{
    public class MultiInstanceCounterCouldNotCreatedException : PerfCounterException
    {
        public MultiInstanceCounterCouldNotCreatedException (string categoryName, string counterName, Exception inner) : base ($"MultiInstance-Counter {categoryName}/{counterName} could not be created", inner) { }
    }
}
