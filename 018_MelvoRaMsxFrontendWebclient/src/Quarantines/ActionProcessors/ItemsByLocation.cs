/*
 * Dictionary that groups quarantine items into lists by location key, creating a list the first
 * time a location appears. The constructor and AddRange both go through Add.
 */
using System.Collections.Generic;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

public class ItemsByLocation : Dictionary<string, List<QuarantineItem>>
{
    /// <summary>
    /// A null sequence yields an empty map instead of failing in the loop.
    /// </summary>
    public ItemsByLocation(IEnumerable<QuarantineItem> items = null)
    {
        if (items == null)
        {
            return;
        }

        foreach (var item in items)
        {
            Add(item);
        }
    }

    public void Add(QuarantineItem item)
    {
        List<QuarantineItem> itemsInLocation;

        if (ContainsKey(item.LocationKey))
        {
            itemsInLocation = this[item.LocationKey];
        }
        else
        {
            itemsInLocation = new List<QuarantineItem>();
            this[item.LocationKey] = itemsInLocation;
        }

        itemsInLocation.Add(item);
    }

    public void AddRange(IEnumerable<QuarantineItem> items)
    {
        foreach (var item in items)
        {
            Add(item);
        }
    }
}
