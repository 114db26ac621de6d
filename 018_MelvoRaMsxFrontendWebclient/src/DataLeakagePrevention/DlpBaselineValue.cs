/*
 * Turns a histogram of observed values into a sorted list of reporting entries. Accumulation
 * collects each distinct value with its occurrence count and the extremes. The DlpBaselineValue
 * constructor then picks a Buckets strategy, feeds every distinct value into it, and keeps only
 * the non-empty entries, ordered by their representative Value. Buckets either keeps raw values,
 * groups them by caller thresholds, or splits the observed range into equal-width slots, and can
 * record per-value Details in each MetricValue.
 */
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    public class DlpBaselineValue
    {
        internal class Accumulation
        {
            /// <summary>
            /// Keys are distinct observed values and entries are their occurrence counts. Smallest
            /// and Biggest change only when a value is first seen, because repeats cannot move the
            /// extremes.
            /// </summary>
            public Dictionary<long, long> Dict = new Dictionary<long, long>();
            public long Smallest = long.MaxValue;
            public long Biggest = 0;
            public void AddValue(long val)
            {
                if (!Dict.ContainsKey(val))
                {
                    if (Smallest > val)
                        Smallest = val;
                    if (Biggest < val)
                        Biggest = val;

                    Dict[val] = 1;
                }
                else
                    Dict[val] = Dict[val] + 1;
            }
        }

        public class ValueCount
        {
            public long Value { get; set; }

            public long Count { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public long? Min { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public long? Max { get; set; }
        }

        public class MetricValue : ValueCount
        {
            private SortedDictionary<long, ValueCount> _details;

            /// <summary>
            /// Details stays null until the first call, so it is left out of the JSON when details
            /// are off. Add throws on a repeated value, but the constructor passes each distinct
            /// value only once.
            /// </summary>
            public void AddDetails(long value, long count)
            {
                if (Details == null)
                    _details = new SortedDictionary<long, ValueCount>();

                _details.Add(value, new ValueCount { Value = value, Count = count });
            }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public ICollection<ValueCount> Details => _details?.Values;

            internal class Comparer : IComparer<MetricValue>
            {
                public int Compare(MetricValue x, MetricValue y)
                {
                    return x.Value.CompareTo(y.Value);
                }
            }
        }

        internal DlpBaselineValue(Accumulation acc, long? bucketCount, List<long> thresholds, bool? showDetails)
        {
            // With no accumulation, Count and Values stay null and are dropped from the JSON.
            if (acc == null) return;

            if (bucketCount != null && bucketCount <= 1)
                throw new ExceptionBadRequest("More than one bucket is required.");

            Values = new List<MetricValue>();

            Buckets buckets;
            // Equal-width slots are used only when there are more distinct values than requested
            // buckets. For example, 5 distinct values with bucketCount 3 get slots, while
            // bucketCount 10 uses thresholds instead, or raw values when thresholds is null.
            if (acc.Dict.Count == 0 || bucketCount == null || acc.Dict.Count <= bucketCount)
                buckets = new Buckets(thresholds, acc.Smallest, acc.Biggest, showDetails.GetValueOrDefault());
            else
                buckets = new Buckets(bucketCount.Value, acc.Smallest, acc.Biggest, showDetails.GetValueOrDefault());

            foreach (var keyValue in acc.Dict)
            {
                buckets.Add(keyValue.Key, keyValue.Value);
            }

            this.Values = buckets.Values;
            this.Values.Sort(new MetricValue.Comparer());
            // This counts the non-empty entries, not the occurrences; each entry's own Count holds
            // those.
            this.Count = Values.Count;
        }

        internal class Buckets
        {
            private readonly SortedDictionary<long, MetricValue> _dict = new SortedDictionary<long, MetricValue>();
            private readonly bool _showDetails;
            private readonly bool _useBuckets;
            public Buckets(List<long> thresholds, long smallest, long biggest, bool showDetails)
            {
                _showDetails = showDetails;

                if (thresholds == null)
                {
                    _useBuckets = false;
                    return;
                }
                _useBuckets = true;

                // Sorts the caller's list in place, then rejects an empty list.
                thresholds.Sort();
                if (thresholds.Count == 0)
                    throw new ExceptionBadRequest("At least one threshold must be given.");

                // Each threshold closes a bucket keyed by that threshold, running from the
                // previous bound and represented by its midpoint. For example, thresholds [10, 20]
                // with smallest 3 give the buckets 3..10 (Value 6) and 10..20 (Value 15).
                long l = Math.Min(smallest, thresholds[0]);
                MetricValue mv = null;
                foreach (long t in thresholds)
                {
                    long m = l + (t - l) / 2;
                    mv = new MetricValue { Count = 0, Value = m, Min = l, Max = t };
                    l = t;
                    _dict[t] = mv;
                }

                // Handle buckets for [last_threshold + 1 .. MAX_LONG]
                long nextValue = l + (l - mv.Value);
                // The overflow bucket catches everything above the last threshold and copies the
                // last bucket's width unless biggest lies beyond it. In the example with biggest
                // 25, nextValue starts at 25 and max at 30, then max becomes 25.
                long max = l + (l - mv.Min.Value);
                if (biggest > l)
                {
                    max = biggest;
                    if (biggest < nextValue)
                        nextValue = biggest;
                }

                _dict[long.MaxValue] = new MetricValue { Count = 0, Value = nextValue, Min = l, Max = max };
            }
            public Buckets(long bucketCount, long smallest, long biggest, bool showDetails)
            {
                _showDetails = showDetails;
                _useBuckets = true;
                // Splits biggest - smallest into bucketCount slots, each keyed by its inclusive
                // upper bound. The division remainder is spread by shifting bounds as used grows,
                // up to remainder. For example, 0..10 in 3 slots gives width 3, remainder 1 and
                // commonFactor 10, so the buckets are 0..4 (Value 2), 4..7 (Value 5) and 7..10
                // (Value 8).
                long range = biggest - smallest;
                long slotWidth = range / bucketCount;
                long remainder = range % bucketCount;

                long commonFactor = (remainder != 0) ? range / remainder : 0;
                HashSet<long> used = new HashSet<long>();
                long last = smallest;
                for (long i = 0; i < bucketCount; i++)
                {
                    long avg = smallest + i * slotWidth + (slotWidth / 2);
                    long max = smallest + (i + 1) * slotWidth;

                    if (commonFactor != 0)
                    {
                        long div = avg / commonFactor;

                        if (used.Count < remainder && !used.Contains(div))
                            used.Add(div);
                        avg += (used.Count + 1) / 2;
                        max += used.Count;
                    }

                    _dict[max] = new MetricValue { Count = 0, Value = avg, Min = last, Max = max };
                    last = max;
                }
            }
            /// <summary>
            /// Returns only buckets that received at least one value, in ascending key order.
            /// </summary>
            public List<MetricValue> Values => new List<MetricValue>(_dict.Values.Where(mv => mv.Count != 0));
            public void Add(long value, long count)
            {
                if (_useBuckets)
                {
                    // Keys are sorted upper bounds, so a value lands in the first bucket whose
                    // bound is at least that value. A value above every key raises a server error.
                    foreach (KeyValuePair<long, MetricValue> kvp in _dict)
                    {
                        if (value <= kvp.Key)
                        {
                            kvp.Value.Count += count;
                            if (_showDetails)
                                kvp.Value.AddDetails(value, count);
                            return;
                        }
                    }

                    throw new ExceptionServerError($"No bucket for value {value}.");
                }

                // Without buckets, each distinct value gets its own entry with Min, Max and
                // Details left null.
                if (_dict.ContainsKey(value))
                {
                    _dict[value].Count += count;
                    return;
                }

                _dict[value] = new MetricValue { Count = count, Value = value };
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Count { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<MetricValue> Values { get; set; }
    }
}
