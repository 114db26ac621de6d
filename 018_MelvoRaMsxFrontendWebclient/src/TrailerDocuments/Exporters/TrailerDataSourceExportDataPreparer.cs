/*
 * Groups entries by user identifier into per-user row lists, dropping entries whose identifier is
 * null or whitespace.
 */
using System.Collections.Generic;
using System.Linq;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters
{
    public class TrailerDataSourceExportDataPreparer
    {
        public Dictionary<string, List<TrailerDataSourceEntryRow>> PrepareData(IEnumerable<TrailerDataSourceEntry> data)
        {
            // Sorting before grouping keeps each user's list ordered by Name; duplicate names for
            // the same user are all kept.
            return
                 data
                    .OrderBy(x => x.UserIdentifier)
                    .ThenBy(x => x.Name)
                    .Select(x => new TrailerDataSourceEntryRow(x.UserIdentifier, x.Name, x.Value))
                    .Where(x => !string.IsNullOrWhiteSpace(x.UserIdentifier))
                    .GroupBy(x => x.UserIdentifier)
                    .ToDictionary(g => g.Key, g => g.ToList());
        }
    }
}
