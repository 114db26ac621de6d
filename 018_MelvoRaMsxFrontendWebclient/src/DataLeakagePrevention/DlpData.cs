using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    /// <summary>
    /// Represents a data model designed to manage DLP (Data Leakage Prevention) analysis and metrics aggregations.
    /// </summary>
    /// <remarks>
    /// This class serves as the data container for a schema element. It includes protected methods for data
    /// aggregation such as summation, and finding minimum and maximum metric values of that schema element.
    /// The class is abstract, meaning it is intended for extension by derived classes which
    /// specify particular implementations of this generic data model behavior.
    /// </remarks>
    public abstract class DlpData
    {
        /// <summary>
        /// The schema element passed in is the field that the Combine helpers read from and write
        /// to.
        /// </summary>
        protected DlpData(SellenorRFLSchemaElement se)
        {
            SE = se;
        }

        protected SellenorRFLSchemaElement SE { get; }

        protected delegate void Combine(SellenorDBEntity combined, SellenorDBEntity other, SellenorRFLSchemaElement se);

        protected static void SumUp(SellenorDBEntity sum, SellenorDBEntity add, SellenorRFLSchemaElement se)
        {
            // Both values are read as long. The sum is written back into the first entity, so that
            // entity accumulates the running total.
            se.GetData(sum, out long left);
            se.GetData(add, out long right);
            se.SetData(sum, left + right);
        }

        protected static void SetMax(SellenorDBEntity max, SellenorDBEntity other, SellenorRFLSchemaElement se)
        {
            se.GetData(max, out long left);
            se.GetData(other, out long right);
            // The first entity keeps its value on ties; it is overwritten only when the other
            // value is strictly larger.
            if (right > left)
            {
                se.SetData(max, right);
            }
        }

        protected static void SetMin(SellenorDBEntity min, SellenorDBEntity other, SellenorRFLSchemaElement se)
        {
            se.GetData(min, out long left);
            se.GetData(other, out long right);
            // Same as SetMax but for the minimum; on equal values the first entity stays
            // unchanged.
            if (right < left)
            {
                se.SetData(min, right);
            }
        }
    }


    /// <summary>
    /// User specific DLP metric as time dependent series of findings
    /// </summary>
    public class DlpDateBasedValue
    {
        public string UserId;

        /// <summary>
        /// Count of the metric values
        /// </summary>
        /// <remarks>
        /// Null count shall prevent JSON serialization, because for not grouped metric data it is not needed.
        /// </remarks>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Count;

        /// <summary>
        /// The requested metric grouped by days for this user.
        /// </summary>
        /// <remarks>
        /// Values shall prevent JSON serialization, if the requested statistic does not grouping.
        /// </remarks>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<MetricValue> Values;

        /// <summary>
        /// The requested categorized metric grouped by days for this user.
        /// </summary>
        /// <remarks>
        /// Series shall prevent JSON serialization, if the requested statistic does not grouping.
        /// </remarks>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SortedDictionary<string, List<MetricValue>> Series;

        /// <summary>
        /// Two-dimensional DLP analysis metric with for pre-aggregated date based mertic values with fixed value range
        /// </summary>
        /// <param name="userid">display name of the user</param>
        /// <param name="acc">optimized dictionary of one date-based series grouped by date</param>
        /// <remarks>
        /// This constructor is used for metrics where the data series is aggregated over all metric categories
        /// </remarks>
        internal DlpDateBasedValue(string userid, Accumulation acc)
        {
            // A null accumulation leaves every field null, including UserId. With
            // NullValueHandling.Ignore this serializes to an empty object.
            if (acc == null) return;

            UserId = userid;
            Values = new List<MetricValue>(acc.Values);
            // Count is the number of days after gap filling, not the sum of the values. For
            // example, entries on the 1st and 3rd give Count 3.
            Count = Values.Count;
        }

        /// <summary>
        /// Two-dimensional DLP analysis metric with for pre-aggregated categorized date based mertic values with fixed value range
        /// </summary>
        /// <param name="userid">display name of the user</param>
        /// <param name="accs">optimized list of categorized, date-based series grouped by date</param>
        /// <remarks>
        /// This constructor is used for metrics where each metric category provides a data series.
        /// </remarks>
        internal DlpDateBasedValue(string userid, AccumulationList accs)
        {
            // A null list leaves UserId and Series null. Count is never set by this constructor,
            // so it stays out of the JSON.
            if (accs == null) return;

            UserId = userid;
            Series = new SortedDictionary<string, List<MetricValue>>();
            foreach (var acc in accs)
            {
                // Each category key gets its own gap-filled copy of its series, so later changes
                // to the accumulation do not affect it.
                Series[acc.Key] = new List<MetricValue>(acc.Value.Values);
            }
        }

        internal class Accumulation : SortedDictionary<DateTime, MetricValue>
        {
            private DateTime? _earliest = null;
            private DateTime? _latest = null;

            public Accumulation(DateTime from, DateTime to)
                : this()
            {
                // A pre-seeded range already holds every day, so the gap filling in Values is
                // switched off.
                _needFillGaps = false;

                // from is cut to midnight but to is not. For example, from Jan 1 10:00 to Jan 3
                // 00:00 yields Jan 1 to Jan 3, three zero entries.
                for (var d = from.Date; d <= to; d = d.AddDays(1))
                {
                    Add(d, 0);
                }
            }

            private readonly bool _needFillGaps = true;

            public Accumulation() : base()
            {
            }

            public new ICollection<MetricValue> Values
            {
                get
                {
                    // Without gap filling, the sorted dictionary's own values are returned in date
                    // order.
                    if (!_needFillGaps) return base.Values;
                    // An empty accumulation has no range, so the empty base collection is
                    // returned.
                    if (!_earliest.HasValue || !_latest.HasValue ) return base.Values;

                    var e = _earliest.Value;
                    var coll = new List<MetricValue>();
                    // Days missing between the earliest and latest added dates get a zero value.
                    // For example, entries on the 1st and 4th yield four values.
                    while (e <= _latest)
                    {
                        if (ContainsKey(e))
                        {
                            coll.Add(base[e]);
                        }
                        else
                        {
                            coll.Add(new MetricValue() { Date = e, Value = 0 });
                        }
                        e = e.AddDays(1);
                    }

                    return coll;
                }
            }

            /// <summary>
            /// Hides the base Add, which would throw on a duplicate key. Calls through a
            /// SortedDictionary reference skip the date tracking.
            /// </summary>
            new public void Add(DateTime d, long val)
            {
                d = d.Date;
                // Keys are cut to the date, so adding twice for the same day keeps only the last
                // value instead of summing.
                if (!_earliest.HasValue || _earliest.Value > d ) _earliest = d;
                if (!_latest.HasValue || _latest.Value < d) _latest = d;
                base[d] = new MetricValue() { Date = d, Value = val };
            }
        }

        internal class AccumulationList : SortedDictionary<string, Accumulation>
        {
            internal AccumulationList() : base()
            {
            }
        }

        public class MetricValue
        {
            public long Value;
            public DateTime Date;
        }

    }

    /// <summary>
    /// Two-dimensional DLP analysis metric with for date based mertic values with fixed value range
    /// </summary>
    public class DlpDateBasedData: List<DlpDateBasedValue>
    {
        public string MetricName;


        /// <summary>
        /// Two-dimensional DLP analysis metric with for date based mertic values with fixed value range
        /// </summary>
        /// <param name="accs">optimized list of one date-based metric for each user</param>
        /// <param name="metricname">name of the matric</param>
        /// <remarks>
        /// This constructor is used for metrics where the data series is aggregated over all metric categories
        /// </remarks>
        internal DlpDateBasedData(string metricname, AccumulationPerUser accs)
        {
            MetricName = metricname;
            // A null argument produces an empty list that still carries the metric name.
            foreach (var acc in accs??new AccumulationPerUser())
            {
                Add(new DlpDateBasedValue(acc.Key, acc.Value));
            }
            // Sorting makes the output order independent of the ordinal key order of the
            // dictionary.
            Sort(new CompareByFirstDateAndDisplayName());
        }

    /// <summary>
    /// Two-dimensional DLP analysis metric with for categorized date based mertic values with fixed value range
    /// </summary>
    /// <param name="accs">optimized list of categorized, date-based metric for each user</param>
    /// <param name="metricname">name of the matric</param>
    /// <remarks>
    /// This constructor is used for metrics where each metric category provides a data series.
    /// </remarks>
    internal DlpDateBasedData(string metricname, AccumulationListPerUser accs)
        {
            MetricName = metricname;
            foreach (var acc in accs ?? new AccumulationListPerUser())
            {
                Add(new DlpDateBasedValue(acc.Key, acc.Value));
            }
            Sort(new CompareByFirstDateAndDisplayName());
        }


        private sealed class CompareByFirstDateAndDisplayName : IComparer<DlpDateBasedValue>
        {
            public int Compare(DlpDateBasedValue x, DlpDateBasedValue y)
            {
                // Categorized entries have no Values. When either side lacks Values, ordering
                // falls back to the user id alone.
                if (x.Values?.Count>0 && y.Values?.Count>0)
                {
                    var date = DateTime.Compare(x.Values[0].Date, y.Values[0].Date);
                    if (date != 0) return date;
                }

                // User ids are compared case-insensitively with the invariant culture, so the
                // order does not depend on the server's locale.
                return string.Compare(x.UserId, y.UserId, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        internal class AccumulationPerUser : SortedDictionary<string, DlpDateBasedValue.Accumulation>
        {
            internal AccumulationPerUser() : base()
            {
            }
        }

        internal class AccumulationListPerUser : SortedDictionary<string, DlpDateBasedValue.AccumulationList>
        {
            internal AccumulationListPerUser() : base()
            {
            }
        }

    }

}
