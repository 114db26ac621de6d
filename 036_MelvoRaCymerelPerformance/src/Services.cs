/*
 * Enumerates the instances of a multi-instance category and opens one counter per instance, either
 * locally or on a named computer. Instances on an exclusion list are skipped. GetInstanceCounters
 * throws a wrapped exception on any failure. GetInstanceCountersSave logs it instead and returns
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Cymerel.Performance
{
    public static class Services
    {
        /// <summary>
        /// Callers cannot tell a failure from a category with no instances: both give an empty
        /// list.
        /// </summary>
        public static List<IPerfCounter> GetInstanceCountersSave (string categoryName, string counterName, string computerName = null, List<string> excludeInstances = null)
        {
            try
            {
                return GetInstanceCounters (categoryName, counterName, computerName, excludeInstances);
            }
            catch (Exception ex)
            {
                Log.CSB.ErrorFormat ("!!!ERROR: {0}", ex);
            }

            return new List<IPerfCounter> ();
        }
        
        /// <summary>
        /// Every exception raised inside, including the NotMultiInstance one thrown here, is
        /// wrapped in MultiInstanceCounterCouldNotCreatedException, so callers see the cause only
        /// as the inner exception.
        /// </summary>
        public static List<IPerfCounter> GetInstanceCounters(string categoryName, string counterName, string computerName = null, List<string> excludeInstances = null)
        {
            var list = new List<IPerfCounter> ();
            try
            {
                // The category is looked up on the given computer, or on the local machine
                // when no computer name is given.
                PerformanceCounterCategory cat = string.IsNullOrEmpty (computerName) ? new PerformanceCounterCategory (categoryName) : new PerformanceCounterCategory (categoryName, computerName);
                if (PerformanceCounterCategoryType.MultiInstance == cat.CategoryType)
                {
                    foreach (string instace in cat.GetInstanceNames ())
                    {
                        if (IsExcludedInstance (excludeInstances, instace))
                        {
                            Log.CSB.DebugFormat ("PerfInstance '{0}' is in ExcludeInstances - skipping", instace);
                            continue;
                        }

                        // Uses the same local-or-remote choice as the category lookup, so each
                        // counter targets the same machine.
                        var perfCounter = string.IsNullOrEmpty (computerName) ? PerfCounter.CreateLocal (categoryName, counterName, instace) : PerfCounter.CreateRemote (categoryName, counterName, computerName, instace);
                        list.Add (perfCounter);
                    }
                }
                else
                {
                    throw new NotMultiInstancePerfCounterException (categoryName, counterName);
                }
            }
            catch (Exception ex)
            {
                throw new MultiInstanceCounterCouldNotCreatedException (categoryName, counterName, ex);
            }

            return list;
        }

        /// <summary>
        /// Matching is ordinal and case-insensitive, so excluding "_Total" also skips "_total". A
        /// null list excludes nothing.
        /// </summary>
        private static bool IsExcludedInstance (List<string> excludeInstances, string instance)
        {
            return excludeInstances?.Exists (x => x.Equals (instance, StringComparison.OrdinalIgnoreCase)) == true;
        }
    }
}
