/*
 * Process-wide meeting point between counter requests and the watchers that feed them. GetData
 * returns the ring buffer already held for a PerfSet, or records the set as pending and returns
 * null. The host's polling loop reads the pending list, starts watchers and removes the started
 * sets. Watchers then push samples through AddData, which creates the buffer on the first sample.
 * Two separate locks guard the pending list and the buffer map.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Cymerel.Collections;
using MelvoRa.Cymerel.Logging;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;

namespace MelvoRa.WebUI.Server.LiveDataProvider.Server
{
    internal static class GlobalBuffer
    {
        private static readonly object DictLock = new object();
        private static readonly object PerfsetLock = new object();
        /// <summary>
        /// Pending requests are sets that have been asked for but have no buffer yet. Contains and
        /// Remove rely on PerfSet value equality.
        /// </summary>
        private static readonly List<PerfSet> PerfSet = new List<PerfSet>();
        /// <summary>
        /// Keys compare by value, so two PerfSet objects built separately with the same six fields
        /// share one buffer.
        /// </summary>
        private static readonly Dictionary<PerfSet, RingArray<DataSet>> Dict = new Dictionary<PerfSet, RingArray<DataSet>>();

        internal static RingArray<DataSet> GetData(PerfSet param)
        {
            lock (DictLock)
            {
                // The shared buffer itself is returned, and the caller enumerates it after
                // DictLock is released.
                if (Dict.TryGetValue(param, out var dataSet))
                    return dataSet;
            }
            lock (PerfsetLock)
            {
                // A repeated request for a set that is still pending is logged but not queued
                // twice.
                if (!PerfSet.Contains(param))
                {
                    Log.LiveDataProvider.DebugFormat("Adding PerfSet [{0}] to _PerfSetList", param.AsString());
                    PerfSet.Add(param);
                }
                else
                {
                    Log.LiveDataProvider.DebugFormat("PerfSet [{0}] already added to _PerfSetList", param.AsString());
                }
            }

            return null;
        }

        internal static List<PerfSet> GetPerfSet()
        {
            List<PerfSet> list;
            lock (PerfsetLock)
            {
                // The copy is taken under the lock, so the caller can iterate it while other
                // threads add requests.
                list = new List<PerfSet>(PerfSet);
            }

            return list;
        }

        internal static void RemovePerfSets(List<PerfSet> removeList)
        {
            lock (PerfsetLock)
            {
                foreach (var set in removeList)
                    if (PerfSet.Remove(set))
                    {
                        Log.LiveDataProvider.DebugFormat("PerfSet [{0}] removed from _PerfSetList", set.AsString());
                    }
                    else
                    {
                        Log.LiveDataProvider.WarnFormat("!!!Removal PerfSet [{0}] from _PerfSetList failed", set.AsString());
                    }
            }
        }

        internal static void AddData(PerfSet perfSet, int value, Exception ex = null)
        {
            lock (DictLock)
            {
                if (!Dict.ContainsKey(perfSet))
                {
                    Log.LiveDataProvider.DebugFormat("PerfSet [{0}] NOT in GlobalBuffer - creating new RingArray", perfSet.AsString());
                    // Capacity comes from the set's BufferSize. Because BufferSize is part of
                    // equality, a request with another size gets its own buffer.
                    Dict[perfSet] = new RingArray<DataSet>(perfSet.BufferSize);
                }

                // When ex is given, an error sample is stored and value is ignored.
                if (ex != null)
                {
                    Log.LiveDataProvider.DebugFormat("!!!Add Error {0} to PerfSet [{1}]", ex.Source, perfSet.AsString());
                    Dict[perfSet].Add(new DataSet(ex));
                }
                else
                {
                    Log.LiveDataProvider.DebugFormat("Add Value {0} to PerfSet [{1}]", value, perfSet.AsString());
                    Dict[perfSet].Add(new DataSet(value));
                }
            }
        }
    }
}
