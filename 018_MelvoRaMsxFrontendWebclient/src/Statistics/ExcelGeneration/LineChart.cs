/*
 * Builds a line chart with one marked line per data series, all sharing one category range. The
 * lines are smoothed, and the method adds category and value axes and a legend before saving the
 * chart part.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;



namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration {
    class LineChart : BaseChart {

        public LineChart(WorkSheet ws, string title) : base(ws, title){ }

        internal override void FillValues(string sheetname, Categories cats, List<DataSeries> seriesList, string catAxisTitle = null, string valAxisTitle = null) {
            DocumentFormat.OpenXml.Drawing.Charts.LineChart lineChart1 = new DocumentFormat.OpenXml.Drawing.Charts.LineChart();
            lineChart1.Grouping = new Grouping() { Val = GroupingValues.Standard };

            // One colour per series lets the legend tell the lines apart.
            lineChart1.VaryColors = new VaryColors() { Val = false };

            uint index = 0;
            foreach (DataSeries ds in seriesList) {
                LineChartSeries lineChartSeries1 = new LineChartSeries();
                // Post-increment numbers the series 0, 1, 2 in list order, with Index and Order
                // kept equal.
                uint indexLocal = index++;
                lineChartSeries1.Index = new Index() { Val = indexLocal };
                lineChartSeries1.Order = new Order() { Val = indexLocal };

                AddSeriesText(lineChartSeries1, sheetname, ds.NameCellReference);
                // Children are added as text, marker, categories, then values, which follows the
                // order the line series schema gives tx, marker, cat and val.
                AddMarker(lineChartSeries1);
                AddCategories(lineChartSeries1, sheetname, cats.CellReference);
                AddValues(lineChartSeries1, sheetname, ds.ValuesCellReference);

                lineChart1.AppendChild(lineChartSeries1);
            }

            // Smooth goes after the series and before the axis ids, matching the element order the
            // lineChart schema expects.
            lineChart1.AppendChild(new Smooth() { Val = true });
            lineChart1.AppendChild(new AxisId() { Val = S_Y_AXIS_ID } );
            lineChart1.AppendChild(new AxisId() { Val = S_X1_AXIS_ID } );

            // Add the line chart.
            m_ch.PlotArea.AppendChild(lineChart1);

            AddCategoryAxis(m_ch, catAxisTitle, cats.AxisAutoLabeled);
            AddValueAxis(m_ch, valAxisTitle);
            AddLegend(m_ch);

            SaveChartPart();
        }


    }
}
