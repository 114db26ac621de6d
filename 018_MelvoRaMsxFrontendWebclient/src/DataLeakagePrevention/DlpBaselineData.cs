/*
 * Wraps one named metric for JSON output in one of three shapes: a plain Value, a single bucketed
 * distribution built by the base class, or a Series of bucketed distributions keyed by name. Null
 * Value or Series is left out of the JSON, and a null accumulation leaves the base Count and
 * Values null, so only the chosen shape appears.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
	public class DlpBaselineData : DlpBaselineValue
	{
		internal class AccumulationList : SortedDictionary<string, DlpBaselineValue.Accumulation>
		{
			internal AccumulationList() : base() { }
		}

		internal DlpBaselineData(string metricname, long val) : base(null, null, null, false)
		{
			this.MetricName = metricname;
			this.Value = val;
		}
		internal DlpBaselineData(string metricname, DlpBaselineValue.Accumulation acc, long? bucketCount, List<long> thresholds, bool? showDetails) : base(acc, bucketCount, thresholds, showDetails)
		{
			this.MetricName = metricname;
		}
		internal DlpBaselineData(string metricname, AccumulationList accs, long? bucketCount, List<long> thresholds, bool? showDetails) : base(null, null, null, false)
		{
			MetricName = metricname;
			Series = new Dictionary<string, DlpBaselineValue>();
			// A null list gives an empty Series, and every entry shares the same bucket count,
			// thresholds and detail flag.
			foreach (KeyValuePair<string, DlpBaselineValue.Accumulation> kvp in accs ?? new AccumulationList())
			{
				Series[kvp.Key] = new DlpBaselineValue(kvp.Value, bucketCount, thresholds, showDetails);
			}
		}
		public string MetricName { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Value { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Dictionary<string, DlpBaselineValue> Series { get; set; }
	}
}
