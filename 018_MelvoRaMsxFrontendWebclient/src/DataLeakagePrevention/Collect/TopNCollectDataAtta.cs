/*
 * Merges attachment-view collect rows per sender and returns the senders with the highest metric
 * values. When the filter names a category, only rows of that category are used, compared without
 * regard to case. With no category set, one sender's rows from all categories merge into a single
 * entry. GetResult reads each sender's value, sorts descending and keeps Count entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBSchema;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Collect;

public class TopNCollectDataAtta : CollectData, ICollectDataAtta
{
    readonly DlpFilterCollectTopN _filter;
    readonly Dictionary<string, DLPCollectAttaView> _data = new Dictionary<string, DLPCollectAttaView>();

    public TopNCollectDataAtta(DlpFilterCollectTopN filter) : base(filter.SE)
    {
        _filter = filter;
    }

    public void Add(SellenorDBCollection<DLPCollectAttaView> col)
    {
        foreach (DLPCollectAttaView entity in col)
        {
            // The category test runs before merging, so with a category set, rows of other
            // categories never reach a sender's stored row.
            if (_filter.CategoryName == null || string.Equals(entity.CategoryID, _filter.CategoryName, StringComparison.InvariantCultureIgnoreCase))
            {
                string name = entity.Sender;
                if (!_data.ContainsKey(name))
                {
                    // The stored row is the sender's first matching row, and its CategoryID is
                    // what the result-time check compares.
                    _data[name] = entity;
                    AddToTgt(entity, entity);
                }
                else
                {
                    AddToTgt(_data[name], entity);
                }
            }
        }
    }

    public IEnumerable<DlpUser.TopN> GetResult()
    {
        SellenorRFLSchemaElement se = _filter.SE;
        List<DlpUser.TopN> list = new List<DlpUser.TopN>();

        foreach (KeyValuePair<string, DLPCollectAttaView> keyValuePair in _data)
        {
            string identifier = keyValuePair.Key;
            DLPCollectAttaView entityData = keyValuePair.Value;
            // This check runs again at result time. With a null CategoryName, every entry
            // passes.
            if (_filter.CategoryName != null && !string.Equals(_filter.CategoryName, entityData.CategoryID, StringComparison.InvariantCultureIgnoreCase)) continue;

            long value;
            se.GetData(entityData, out value);
            DlpUser.TopN item = new DlpUser.TopN
            {
                DisplayName = identifier,
                Identifier = identifier,
                Value = value
            };
            list.Add(item);
        }
        // Larger values sort first, so values 4, 7 and 1 give 7, 4, 1 before Take trims the list
        // to Count.
        list.Sort((DlpUser.TopN e1, DlpUser.TopN e2) => e2.Value.CompareTo(e1.Value));
        return list.Take(_filter.Count.Value);
    }
}
