/*
 * Builds clustered column charts inside the chart held by the base class, in one of two forms:
 * several series over a shared category range, or a single series over a label range and a value
 * range. Both overloads follow the same path. They create the bar element and append one series
 * per data source, with its name, categories and values taken from cell references on the named
 * sheet. They then link two axis ids and place the bar element in the plot area. Axes are added
 * next, plus a legend for the multi-series form, and SaveChartPart runs last.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration {
    class BarChart : BaseChart {
        public BarChart(WorkSheet ws, string title) : base(ws, title) { }

        internal override void FillValues(string sheetname, Categories cats, List<DataSeries> seriesList, string catAxisTitle = null, string valAxisTitle = null) {
            DocumentFormat.OpenXml.Drawing.Charts.BarChart barChart1 = new DocumentFormat.OpenXml.Drawing.Charts.BarChart();
            // Column direction with clustered grouping puts each category's bars side by side, one
            // bar per series.
            barChart1.BarDirection = new BarDirection { Val = BarDirectionValues.Column };
            barChart1.BarGrouping = new BarGrouping { Val = BarGroupingValues.Clustered };

            // False keeps one colour per series, so the legend added below can tell the series
            // apart.
            barChart1.VaryColors = new VaryColors() { Val = false };
 
            uint index = 0;
            foreach(DataSeries ds in seriesList) {
                BarChartSeries barChartSeries1 = new BarChartSeries();
                // Post-increment gives three series the values 0, 1 and 2, and Index and Order
                // share each value so series plot in list order.
                uint indexLocal = index++;
                barChartSeries1.Index = new Index() { Val = indexLocal };
                barChartSeries1.Order = new Order() { Val = indexLocal };

                AddSeriesText(barChartSeries1, sheetname, ds.NameCellReference);
                // Every series points at the same category range, so the bars line up under each
                // category.
                AddCategories(barChartSeries1, sheetname, cats.CellReference);
                AddValues(barChartSeries1, sheetname, ds.ValuesCellReference);

                barChart1.AppendChild(barChartSeries1);
            }

            // Axis ids are appended after all series because the barChart schema lists axId
            // elements after the ser elements.
            barChart1.AppendChild(new AxisId() { Val = S_Y_AXIS_ID });
            barChart1.AppendChild(new AxisId() { Val = S_X1_AXIS_ID });

            // Add the bar chart.
            m_ch.PlotArea.AppendChild(barChart1);

            AddCategoryAxis(m_ch, catAxisTitle, cats.AxisAutoLabeled);
            AddValueAxis(m_ch, valAxisTitle);
            AddLegend(m_ch);

            // Runs only after the plot, axes and legend are in place.
            SaveChartPart();
        }

		internal override void FillValues(string sheetname, CellReference seriesName, CellRangeReference dataLabels, CellRangeReference dataValues, string catAxisTitle = null, string valAxisTitle = null) {
            DocumentFormat.OpenXml.Drawing.Charts.BarChart barChart1 = new DocumentFormat.OpenXml.Drawing.Charts.BarChart();
            barChart1.BarDirection = new BarDirection { Val = BarDirectionValues.Column };
            barChart1.BarGrouping = new BarGrouping { Val = BarGroupingValues.Clustered };

            // True gives each bar of the single series its own colour, which stands in for the
            // legend this overload does not add.
            barChart1.VaryColors = new VaryColors() { Val = true };

            BarChartSeries barChartSeries1 = new BarChartSeries();
            barChartSeries1.Index = new Index { Val = 0 };
            barChartSeries1.Order = new Order { Val = 0 };

            AddSeriesText(barChartSeries1, sheetname, seriesName);
            AddCategories(barChartSeries1, sheetname, dataLabels);
            AddValues(barChartSeries1, sheetname, dataValues);

            barChart1.AppendChild(barChartSeries1);

            barChart1.Append(new AxisId { Val = S_Y_AXIS_ID });
            barChart1.Append(new AxisId { Val = S_X1_AXIS_ID });

            // Add the bar chart.
            m_ch.PlotArea.AppendChild(barChart1);

            // The category axis is always auto-labeled here, unlike the multi-series overload,
            // which takes that flag from the categories.
            AddCategoryAxis(m_ch, catAxisTitle, true);
            AddValueAxis(m_ch, valAxisTitle);
            SaveChartPart();
        }

    }
}
