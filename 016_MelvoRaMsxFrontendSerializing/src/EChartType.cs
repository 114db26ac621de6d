/*
 * Chart kinds with fixed explicit numbers, so reordering keeps stored values.
 */
namespace MelvoRa.Msx.Frontend.Serializing
{
    public enum EChartType
    {
        LineChart = 0,
        BarChart = 1,
        PieChart = 2,
    }
}
