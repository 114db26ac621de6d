/*
 * Base for the uniform Series, Count and Date view of statistics rows that is handed to the XLS
 * export.
 */
using DBSchema.Poco;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public abstract class RPQItemWrapper
    {
        protected RPQItem Item { get; private set; }

        protected string Server { get; private set; }
        public abstract string Series { get; }

        public abstract long? Count { get; }

        public abstract System.DateTime? Date { get; }


        /// <summary>
        /// Builds one WT per entry of statList.Entries, in order, giving each its own Item and the
        /// shared server. The private setters are reachable because the initializer runs inside
        /// this class. An empty list yields an empty result.
        /// </summary>
        protected static List<RPQItemWrapper> ConvertList<IT, WT>(StatisticsItemsList<IT> statList, string server = null)
            where IT : DBSchema.RPQItem
            where WT : RPQItemWrapper, new()
        {
            List<RPQItemWrapper> result = new List<RPQItemWrapper>();
            foreach(RPQItem item in statList.Entries)
            {
                WT newItem = new WT { Item = item, Server = server };
                result.Add(newItem);
            }
            return result;
        }
    }
}
