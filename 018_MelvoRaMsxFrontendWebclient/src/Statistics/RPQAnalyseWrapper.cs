/*
 * Adapts an analyse statistics row for export: Series reads SeriesName, Count reads AnalyseCount
 * and Date reads Time from the wrapped item. ConvertList wraps every entry without a server.
 */
using DBSchema.Poco;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class RPQAnalyseWrapper : RPQItemWrapper
    {
        public override string Series
        {
            get
            {
                return Item.SeriesName;
            }
        }

        public override long? Count
        {
            get
            {
                return Item.AnalyseCount;
            }
        }

        public override System.DateTime? Date
        {
            get
            {
                return Item.Time;
            }
        }

        public static List<RPQItemWrapper> ConvertList(StatisticsItemsList<DBSchema.RPQAnalyse> statList)
        {
            return ConvertList<DBSchema.RPQAnalyse, RPQAnalyseWrapper>(statList);
        }
    }
}
