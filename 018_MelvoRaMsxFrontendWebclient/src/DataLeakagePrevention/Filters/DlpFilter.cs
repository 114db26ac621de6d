/*
 * Plain property bags that carry a DLP query's settings to the collect and live aggregators. These
 * read SE, MetricName and CategoryName from the base class, and the timeframe, count and flag
 * properties from the subclasses.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters
{
	public abstract class DlpFilterBase
	{
		/// <summary>
		/// Null matches every category. Otherwise CategoryID is compared case-insensitively with
		/// the invariant culture.
		/// </summary>
		public string CategoryName { get; set; }
		internal string MetricName { get; set; }
		/// <summary>
		/// Used as the key into the SE2Method tables of CollectData and LiveData, so it must be an
		/// element registered there.
		/// </summary>
		internal SellenorRFLSchemaElement SE { get; set; }
		internal bool IsAttachmentMetric { get; set; }
		public bool GetIsAttachmentMetric() => IsAttachmentMetric;
	}

	public class DlpFilterBaselineUser : DlpFilterBase
	{
		public string UserId { get; set; }
	}

	public class DlpFilterBaseline : DlpFilterBase
	{
		public long? BucketCount { get; set; }
		public long? MaxValue { get; set; }
		public long? MinValue { get; set; }

		public bool? ShowDetails { get; set; }
		public List<long> Thresholds { get; set; }
		internal List<string> UserIds { get; set; }
	}

	public class DlpFilterTimeframeBased : DlpFilterBase
	{
		public DateTime? From { get; set; }
		public DateTime? To { get; set; }
	}

	public class DlpFilterCollectTopN : DlpFilterTimeframeBased
	{
		public int? Count { get; set; }
	}

	public class DlpFilterLiveTopN : DlpFilterTimeframeBased
	{
		/// <summary>
		/// TopNLiveData reads Count.Value, so Count must be set.
		/// </summary>
		public int? Count { get; set; }
	}

	public class DlpFilterCollect : DlpFilterTimeframeBased
	{
		/// <summary>
		/// When true, the aggregators read From.Value and To.Value, so both must be set.
		/// </summary>
		public bool HaveValuesForWholeTimeframe { get; set; }
		public long? MaxValue { get; set; }
		public long? MinValue { get; set; }
		public List<string> UserIds { get; set; }
	}

	public class DlpFilterLive : DlpFilterTimeframeBased
	{
		public bool HaveValuesForWholeTimeframe { get; set; }
		public long? MaxValue { get; set; }
		public long? MinValue { get; set; }
		public List<string> UserIds { get; set; }
	}
}
