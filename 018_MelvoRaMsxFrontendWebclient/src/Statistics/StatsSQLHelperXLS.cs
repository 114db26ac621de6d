/*
 * Converts AnalyseType between its stored number and the StatisticsResults name used for XLS
 * series labels.
 */
using DBSchema;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public static class StatsSQLHelperXLS
    {
        internal static object GetSeriesValueByAnalyseType(RPQItem item)
        {
            long analyzeID = Convert.ToInt64(StatsSQLHelper.GetSeriesValueBySE(item, RPQAnalyse.MemberSchema.AnalyseType));
            // A number accepted by ValidateStatisticsResults comes back as its enum name, and any
            // other number comes back as a boxed long.
            if (TC.Root.ValidateStatisticsResults(analyzeID))
            {
                return ((TC.Root.StatisticsResults)analyzeID).ToString();
            }
            else
            {
                return analyzeID;
            }
        }

        internal static void SetSeriesValueByAnalyseType(RPQItem item, object value)
        {
            object putValue = value;
            TC.Root.StatisticsResults val;
            // Enum.TryParse also accepts numeric strings, so "12" is stored as 12. A value whose
            // text does not parse is stored as given.
            if(Enum.TryParse<TC.Root.StatisticsResults>(value.ToString(), out val))
            {
                putValue = (long)val;
            }
            StatsSQLHelper.SetSeriesValueBySE(item, RPQAnalyse.MemberSchema.AnalyseType, putValue);
        }
    }
}
