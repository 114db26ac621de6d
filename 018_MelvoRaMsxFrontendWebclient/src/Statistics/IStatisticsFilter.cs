/*
 * Base for statistics filters: each one supplies a database filter, delegates that read and write
 * an RPQItem's series value, and an optional time offset.
 */
using DBSchema;
using MelvoRa.Gemini;


namespace MelvoRa.Msx.Frontend.Webclient.Statistics;

public abstract class IStatisticsFilter
{
    public int? TimeOffset { get; protected set; }

    public delegate object GetSeriesValue_Func(RPQItem item);
    public abstract GetSeriesValue_Func GetSeriesValue { get; }

    public delegate void SetSeriesValue_Func(RPQItem item, object value);
    public abstract SetSeriesValue_Func SetSeriesValue { get; }

    public abstract SellenorDBFilter AsDBFilter();
}
