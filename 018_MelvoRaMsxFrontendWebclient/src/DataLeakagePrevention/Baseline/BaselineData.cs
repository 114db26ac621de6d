/*
 * Holds DLPBaseline rows, one per sender, and reports a metric over them. Add keeps the first row
 * seen for each sender across all batches. GetData reads the filter's schema element from each
 * stored row into a single accumulation and wraps it with the filter's metric name, bucket count,
 * thresholds and details flag. GetUsers lists every sender with its value in sender order.
 */
using System.Collections.Generic;
using DBSchema;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Baseline;

public class BaselineData : IBaselineData
{
    readonly DlpFilterBaseline _filter;
    /// <summary>
    /// Uses the default string comparer, so the lookup is ordinal and case-sensitive.
    /// </summary>
    readonly Dictionary<string, DLPBaseline> _basePerUser = new Dictionary<string, DLPBaseline>();

    public BaselineData(DlpFilterBaseline filter)
    {
        _filter = filter;
    }

    public void Add(IEnumerable<DLPBaseline> col)
    {
        foreach (DLPBaseline entity in col)
        {
            // An already-known sender skips only the current row; the rest of the batch is still stored.
            if (_basePerUser.ContainsKey(entity.Sender)) continue;
            _basePerUser[entity.Sender] = entity;
        }
    }

    public DlpBaselineData GetData()
    {
        SellenorRFLSchemaElement se = _filter.SE;
        DlpBaselineValue.Accumulation accumulation = new DlpBaselineValue.Accumulation();
        foreach (var entity in _basePerUser.Values)
        {
            long value;
            // The filter's schema element decides which long member of each row is read as the
            // metric.
            se.GetData(entity, out value);
            accumulation.AddValue(value);
        }
        return new DlpBaselineData(_filter.MetricName, accumulation, _filter.BucketCount, _filter.Thresholds, _filter.ShowDetails);
    }

    public IList<DlpUser.TopN> GetUsers()
    {
        // Keys respect case, matching the sender keys of the baseline rows, so each sender stays a distinct entry.
        SortedList<string, DlpUser.TopN> sortedList = new SortedList<string, DlpUser.TopN>(System.StringComparer.InvariantCulture);
        foreach (DLPBaseline entity in _basePerUser.Values)
        {
            long value;
            _filter.SE.GetData<long>(entity, out value);
            DlpUser.TopN topN = new DlpUser.TopN
            {
                Identifier = entity.Sender,
                DisplayName = entity.Sender,
                Value = value
            };
            // Identifier and DisplayName both hold the sender string.
            sortedList.Add(entity.Sender, topN);
        }
        return sortedList.Values;
    }
}
