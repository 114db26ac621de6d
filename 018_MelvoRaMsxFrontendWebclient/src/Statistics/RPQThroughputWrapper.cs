/*
 * Presents throughput rows as one series named after the server passed to ConvertList, with
 * MailsIN as the count and Moment as the date.
 */
using DBSchema.Poco;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class RPQThroughputWrapper : RPQItemWrapper
    {
        public override string Series
        {
            get
            {
                // A null or empty server gives the label "All servers", so every row of a
                // converted list falls into a single series either way.
                if(!string.IsNullOrEmpty(Server))
                {
                    return Server;
                }
                return "All servers";
            }
        }

        public override long? Count
        {
            get
            {
                return Item.MailsIN;
            }
        }

        public override System.DateTime? Date
        {
            get
            {
                return Item.Moment;
            }
        }

        public static List<RPQItemWrapper> ConvertList(StatisticsItemsList<DBSchema.RPQThroughput> statList, string server)
        {
            return ConvertList<DBSchema.RPQThroughput, RPQThroughputWrapper>(statList, server);
        }
    }
}
