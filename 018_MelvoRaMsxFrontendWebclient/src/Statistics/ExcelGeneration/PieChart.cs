/*
 * Builds a pie chart from one series whose slice labels and values come from two cell ranges on
 * the sheet. Each slice gets its own colour, a legend is added, and the chart part is then saved.
 */
using MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration {
    class PieChart : BaseChart {
        public PieChart(WorkSheet ws, string title) : base(ws, title) { }

        internal override void FillValues(string sheetname, CellReference seriesName, CellRangeReference dataLabels, CellRangeReference dataValues, string catAxisTitle = null, string valAxisTitle = null) {
            DocumentFormat.OpenXml.Drawing.Charts.PieChart pieChart1 = new DocumentFormat.OpenXml.Drawing.Charts.PieChart();
            pieChart1.VaryColors = new VaryColors() { Val = true };

            PieChartSeries pieChartSeries1 = new PieChartSeries();
            pieChartSeries1.Index = new Index { Val = 0 };
            // With a single series, index and order are both 0.
            pieChartSeries1.Order = new Order { Val = 0 };

            AddSeriesText(pieChartSeries1, sheetname, seriesName);
            AddCategories(pieChartSeries1, sheetname, dataLabels);
            AddValues(pieChartSeries1, sheetname, dataValues);

            pieChart1.AppendChild(pieChartSeries1);

            // Add the pie chart.
            m_ch.PlotArea.AppendChild(pieChart1);

            // Only a legend is added, because a pie chart has no axes, so neither axis ids nor
            // axis elements are built.
            AddLegend(m_ch);
            SaveChartPart();
        }
    }
}
