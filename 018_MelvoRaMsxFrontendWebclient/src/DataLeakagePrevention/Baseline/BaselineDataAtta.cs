/*
 * Holds attachment-view baseline rows, one per combination of sender and category, and reports a
 * metric over them. Add keeps the first row for each combination across all batches. GetData
 * builds one accumulation per category and returns either the accumulation for the filter's
 * category name or the whole per-category list. GetUsers lists senders with their values in sender
 * order.
 */
using System.Collections.Generic;
using DBSchema;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Baseline;

public class BaselineDataAtta : IBaselineDataAtta
{
    readonly DlpFilterBaseline _filter;
    readonly Dictionary<string, DLPBaselineAttaView> _attaPerUser = new Dictionary<string, DLPBaselineAttaView>();

    public BaselineDataAtta(DlpFilterBaseline filter)
    {
        _filter = filter;
    }

    public void Add(IEnumerable<DLPBaselineAttaView> col)
    {
        foreach (DLPBaselineAttaView entity in col)
        {
            string key = GenerateKey(entity);
            // A repeated sender and category is skipped. Rows after it are still processed.
            if (_attaPerUser.ContainsKey(key)) continue;
            _attaPerUser[key] = entity;
        }
    }

    /// <summary>
    /// Joins sender and category with '#', so sender 'u1' and category 'pdf' give the key 'u1#pdf'.
    /// </summary>
    static string GenerateKey(DLPBaselineAttaView atta)
    {
        return atta.Sender + "#" + atta.CategoryID;
    }

    public DlpBaselineData GetData()
    {
        SellenorRFLSchemaElement se = _filter.SE;
        DlpBaselineData.AccumulationList accumulations = new DlpBaselineData.AccumulationList();
        foreach (var entity in _attaPerUser.Values)
        {
            // A category gets its accumulation the first time one of its rows is reached; later
            // rows of that category add to it.
            if (!accumulations.ContainsKey(entity.CategoryID))
            {
                accumulations[entity.CategoryID] = new DlpBaselineValue.Accumulation();
            }
            DlpBaselineValue.Accumulation accumulation = accumulations[entity.CategoryID];
            long value;
            se.GetData(entity, out value);
            accumulation.AddValue(value);
        }
        string categoryName = _filter.CategoryName;
        // With a category name set, only that category's accumulation is passed on, or null if no
        // stored row had that category; without one, the full per-category list is passed.
        if (categoryName != null)
        {
            return new DlpBaselineData(_filter.MetricName, accumulations.ContainsKey(categoryName) ? accumulations[categoryName] : null, _filter.BucketCount, _filter.Thresholds, _filter.ShowDetails);
        }
        return new DlpBaselineData(_filter.MetricName, accumulations, _filter.BucketCount, _filter.Thresholds, _filter.ShowDetails);
    }

    public IList<DlpUser.TopN> GetUsers()
    {
        // Keys respect case, as in BaselineData, so senders that differ in case stay distinct entries.
        SortedList<string, DlpUser.TopN> sortedList = new SortedList<string, DlpUser.TopN>(System.StringComparer.InvariantCulture);
        foreach (DLPBaselineAttaView entity in _attaPerUser.Values)
        {
            long value;
            _filter.SE.GetData<long>(entity, out value);
            DlpUser.TopN topN = new DlpUser.TopN
            {
                Identifier = entity.Sender,
                DisplayName = entity.Sender,
                Value = value
            };
            // One sender with rows in two categories gives a repeated key here; the entry is
            // replaced rather than added twice.
            sortedList[entity.Sender] = topN;
        }
        return sortedList.Values;
    }
}
