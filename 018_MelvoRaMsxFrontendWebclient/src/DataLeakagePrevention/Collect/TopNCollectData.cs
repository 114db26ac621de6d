/*
 * Merges DLPCollect rows per sender and returns the senders with the highest metric values. Add
 * stores the first row of each sender and passes it and every later row of that sender to the base
 * class's AddToTgt. GetResult reads the filter's schema element from each stored row, sorts
 * descending and keeps the filter's Count entries.
 */
using System.Collections.Generic;
using System.Linq;
using DBSchema;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Collect;

public class TopNCollectData : CollectData, ICollectData
{
    readonly DlpFilterCollectTopN _filter;
    readonly Dictionary<string, DLPCollect> _data = new Dictionary<string, DLPCollect>();

    public TopNCollectData(DlpFilterCollectTopN filter) : base(filter.SE)
    {
        _filter = filter;
    }

    public void Add(SellenorDBCollection<DLPCollect> col)
    {
        foreach (DLPCollect entity in col)
        {
            string name = entity.Sender;
            if (!_data.ContainsKey(name))
            {
                _data[name] = entity;
                // A sender's first row is passed to AddToTgt as both target and source.
                AddToTgt(entity, entity);
            }
            else
            {
                AddToTgt(_data[name], entity);
            }
        }
    }
    public IEnumerable<DlpUser.TopN> GetResult()
    {
        SellenorRFLSchemaElement se = _filter.SE;
        List<DlpUser.TopN> list = new List<DlpUser.TopN>();
        foreach (KeyValuePair<string, DLPCollect> keyValuePair in _data)
        {
            string identifier = keyValuePair.Key;
            DLPCollect entityData = keyValuePair.Value;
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
        // Compares e2 with e1 so larger values come first: values 5, 9 and 2 sort as 9, 5, 2, and
        // a Count of 2 returns 9 and 5.
        list.Sort((DlpUser.TopN e1, DlpUser.TopN e2) => e2.Value.CompareTo(e1.Value));
        // Count must have a value here, or Value throws; a Count larger than the list returns
        // every entry.
        return list.Take(_filter.Count.Value);
    }
}
