/*
 * Wraps a System.Diagnostics performance counter behind IPerfCounter. The private constructor
 * forces creation through two factories: one for the local machine and one for a named computer.
 * Samples are read as rounded integers, and the wrapped counter is released on dispose.
 */
using System;
using System.Diagnostics;

namespace MelvoRa.Cymerel.Performance
{
    public class PerfCounter : IPerfCounter
    {
        private readonly PerformanceCounter _perfCounter;

        private PerfCounter (PerformanceCounter counter)
        {
            _perfCounter = counter;
        }

        /// <summary>
        /// Closes and disposes the wrapped counter. The instance is removed only for writable
        /// counters; both factories here open counters read-only.
        /// </summary>
        public void Dispose ()
        {
            if (_perfCounter is null)
            {
                return;
            }

            _perfCounter.Close ();
            if (!_perfCounter.ReadOnly)
            {
                _perfCounter.RemoveInstance ();
            }
            _perfCounter.Dispose ();
        }

        /// <summary>
        /// A null or empty instance becomes string.Empty because the remote constructor always
        /// takes an instance argument.
        /// </summary>
        public static PerfCounter CreateRemote (string category, string counterName, string computerName, string instance = null)
        {
            if (!string.IsNullOrEmpty (instance))
            {
                return new PerfCounter (new PerformanceCounter (category, counterName, instance, computerName));
            }

            return new PerfCounter (new PerformanceCounter (category, counterName, string.Empty, computerName));
        }

        /// <summary>
        /// Without an instance, the three-argument read-only constructor is used, which suits
        /// single-instance categories.
        /// </summary>
        public static PerfCounter CreateLocal (string category, string counterName, string instance = null)
        {
            if (!string.IsNullOrEmpty (instance))
            {
                return new PerfCounter (new PerformanceCounter (category, counterName, instance, true));
            }

            return new PerfCounter (new PerformanceCounter (category, counterName, true));
        }

        /// <summary>
        /// NextValue returns a float, and Convert.ToInt32 rounds half to even (2.5 gives 2, 3.5
        /// gives 4). On rate counters the first call yields 0 because two samples are needed.
        /// </summary>
        public int GetValue ()
        {
            return Convert.ToInt32 (_perfCounter.NextValue ());
        }

        public string Machine => _perfCounter.MachineName;
        public string Category => _perfCounter.CategoryName;
        public string CounterName => _perfCounter.CounterName;
        public string Instance => _perfCounter.InstanceName;

        public void Close () { }
    }
}
