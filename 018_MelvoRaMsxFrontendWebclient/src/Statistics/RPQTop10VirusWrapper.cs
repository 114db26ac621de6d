/*
 * Wraps top-ten virus rows, which carry a virus name and a count.
 */
using DBSchema.Poco;
using System.Collections.Generic;


namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class RPQTop10VirusWrapper : RPQItemWrapper
    {
        public override string Series
        {
            get
            {
                // Each distinct virus name becomes its own series.
                return Item.VirusName;
            }
        }

        public override long? Count
        {
            get
            {
                return Item.Count;
            }
        }

        public override System.DateTime? Date
        {
            get
            {
                // Always null, so consumers get no date from these rows.
                return null;
            }
        }

        public static List<RPQItemWrapper> ConvertList(StatisticsItemsList<DBSchema.RPQTop10Virus> statList)
        {
            return ConvertList<DBSchema.RPQTop10Virus, RPQTop10VirusWrapper>(statList);
        }
    }
}
