/*
 * Flattens all row lists in the prepared data, ignoring the keys, and returns each row Name once,
 * so a name repeated across lists becomes a single column.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters 
{
    public class ColumneNameExtractor 
    {
        public List<string> ExtractColumnNames(Dictionary<string, List<TrailerDataSourceEntryRow>> preparedData)
        {  
                return preparedData.SelectMany(x => x.Value)
                    .Select(x => x.Name).Distinct().ToList();
        }
    }
}
