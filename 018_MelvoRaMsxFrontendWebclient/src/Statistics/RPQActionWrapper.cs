/*
 * Adapts an action statistics row to the common wrapper shape: series name, action count and time
 * come straight from the wrapped item, and ConvertList wraps a whole result list with no server
 * set.
 */
using DBSchema.Poco;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class RPQActionWrapper : RPQItemWrapper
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
                return Item.ActionCount;
            }
        }

        public override System.DateTime? Date
        {
            get
            {
                return Item.Time;
            }
        }

        public static List<RPQItemWrapper> ConvertList(StatisticsItemsList<DBSchema.RPQAction> statList)
        {
            return ConvertList<DBSchema.RPQAction, RPQActionWrapper>(statList);
        }
    }
}
