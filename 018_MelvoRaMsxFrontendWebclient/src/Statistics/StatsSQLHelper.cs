/*
 * Reads or writes one schema element of a statistics row; the filters use these as their series
 * getter and setter.
 */
using MelvoRa.Gemini;
using DBSchema;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    internal static class StatsSQLHelper
    {
        internal static object GetSeriesValueBySE(RPQItem item, SellenorRFLSchemaElement se)
        {
            return se.GetData(item);
        }

        internal static void SetSeriesValueBySE(RPQItem item, SellenorRFLSchemaElement se, object value)
        {
            se.SetData(item, value);
        }
    }
}
