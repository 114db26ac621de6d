/*
 * Holds one counter for each instance of a category's counter, with any excluded names skipped.
 * All of them are disposed together.
 */
using System;
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Performance
{
    public class PerfCounterInstanceList : IDisposable
    {
        private readonly string _categoryName;
        private readonly string _counterName;

        public PerfCounterInstanceList (string categoryName, string counterName, string computerName, List<string> exlcudeInstances = null)
        {
            _categoryName = categoryName;
            _counterName = counterName;
            // The "Save" variant logs failures and returns an empty list, so the constructor does
            // not throw for a missing category and Count may be 0.
            InstanceCounters = Services.GetInstanceCountersSave (_categoryName, _counterName, computerName, exlcudeInstances);
        }

        public List<IPerfCounter> InstanceCounters { get; }

        public int Count => InstanceCounters.Count;

        /// <summary>
        /// Disposes every counter but leaves them in the list, so the list must not be used
        /// afterwards.
        /// </summary>
        public void Dispose ()
        {
            foreach (var instanceCounter in InstanceCounters)
            {
                instanceCounter.Dispose ();
            }
        }
    }
}
