/*
 * Writes statistics workbooks made of one data sheet filled by a content source and one chart
 * sheet whose chart reads its values back from that data sheet through cell references. The two
 * chart entry points each open a workbook on the output path and let the source fill the data
 * sheet and report its used rows and columns. They then style the headers and column widths and
 * draw the chart, using a switch on the requested chart type to pick the chart class for the
 * generic drawing method. Count-over-time data has dates down column 1 and one series in each
 * later column; top-N data has a single value row under a row of names.
 */
using System;
using System.Linq;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    static class XLSGenerationServices
    {
        /// <summary>
        /// Describes the filled data block as 1-based ranges starting at row 1 and column 1, sized
        /// by the row and column counts the content source reported.
        /// </summary>
        private sealed class ChartDataSource
        {
            internal readonly string WorkSheetName;
            internal readonly Range Cols;
            internal readonly Range Rows;

            internal ChartDataSource(WorkSheet ws, uint rows, uint cols)
            {
                WorkSheetName = ws.SheetName;
                Rows = new Range(1, rows);
                Cols = new Range(1, cols);
            }
        }

        /// <summary>
        /// Copies the caller's chart settings and binds them to the sheet the chart is drawn on;
        /// the Position start and end values become the row and column span of the chart.
        /// </summary>
        private sealed class ChartOptions
        {
            internal readonly EChartType ChartType;

            internal readonly string Title;
            internal readonly Range RowSize;
            internal readonly Range ColSize;

            internal readonly string CatAxisTitle;
            internal readonly string ValAxisTitle;
            internal readonly WorkSheet DestWorkSheet;
            /// <summary>
            /// Auto Labeled axis for categories
            /// </summary>
            internal readonly bool AutoLabeledAxis;

            internal ChartOptions(WorkSheet dest_ws, XLSChartOptions opt)
            {
                DestWorkSheet = dest_ws;
                ChartType = opt.Type;
                Title = opt.Title;
                RowSize = new Range(opt.Position.RowStart, opt.Position.RowEnd);
                ColSize = new Range(opt.Position.ColStart, opt.Position.ColEnd);
                CatAxisTitle = opt.XAxisTitle;
                ValAxisTitle = opt.YAxisTitle;
                AutoLabeledAxis = opt.AutoLabeledAxis;
            }
        }

        /// <summary>
        /// Generate XLS file with no data sign.
        /// </summary>
        /// <param name="worksheetname">Worksheet name to add the message.</param>
        /// <param name="outXlsFilePath">Output xls file path.</param>
        internal static void GenerateXLS_NoData(string worksheetname, string outXlsFilePath)
        {
            // Writes a workbook holding a single sheet with a message in its first cell and no
            // chart.
            using (WorkBook wkb = new WorkBook(outXlsFilePath))
            {
                WorkSheet dataWorkSheet = wkb.CreateWorkSheet(worksheetname);
                dataWorkSheet.Column(1).SetWidthPxl(120, 7);

                Cell message = dataWorkSheet.Cell(1, 1, true);
                message.SetStyle(ECellStyle.DateHeader);
                message.SetValue("No data available!");
            }
        }

        private static void DrawChart_CountOverTime<T>(ChartDataSource dataSrc, ChartOptions chartOpt)
            where T : BaseChart
        {
            // Row 1 holds the series titles, so the dates start on row 2; with rows = 5, the
            // category dates are rows 2 to 5 of column 1.
            Range dateRange = new Range(dataSrc.Rows.First + 1, dataSrc.Rows.Last);
            Categories categories = new Categories(new CellRangeReference(dateRange, dataSrc.Cols.First), chartOpt.AutoLabeledAxis);

            System.Collections.Generic.List<DataSeries> seriesData = new System.Collections.Generic.List<DataSeries>();
            // Each column after the first becomes one series titled by its row-1 cell; with cols =
            // 3, columns 2 and 3 give two series over the same date rows.
            for (uint col = dataSrc.Cols.First + 1; col <= dataSrc.Cols.Last; col++)
            {
                CellReference seriesTitle = new CellReference(dataSrc.Rows.First, col);
                CellRangeReference seriesValues = new CellRangeReference(dateRange, col);
                DataSeries series = new DataSeries(seriesTitle, seriesValues);
                seriesData.Add(series);
            }

            // T is created through its constructor that takes the destination sheet and the title,
            // so a chart class without such a constructor fails here at run time rather than at
            // compile time.
            T chart = Activator.CreateInstance(typeof(T), chartOpt.DestWorkSheet, chartOpt.Title) as T;
            chart.FillValues(dataSrc.WorkSheetName, categories, seriesData, chartOpt.CatAxisTitle, chartOpt.ValAxisTitle);
            chart.SetChartLocation(chartOpt.RowSize, chartOpt.ColSize);
        }

        private static void DrawChart_CountOverTime(ChartDataSource dataSrc, ChartOptions chartOpt)
        {
            // Only line and bar charts are drawn for time series; a pie chart is refused as a bad
            // request.
            switch (chartOpt.ChartType)
            {
                case EChartType.LineChart:
                    {
                        DrawChart_CountOverTime<LineChart>(dataSrc, chartOpt);
                    }
                    break;
                case EChartType.BarChart:
                    {
                        DrawChart_CountOverTime<BarChart>(dataSrc, chartOpt);
                    }
                    break;
                case EChartType.PieChart:
                    throw new ExceptionBadRequest("Pie chart is not supported for count-over-time statistics!");
            }
        }

        /// <summary>
        /// Generate XLS file with CountOverTime results inside with chart.
        /// </summary>
        /// <param name="contentSrc">Valid statistics request result.</param>
        /// <param name="opt">XLS file generation options.</param>
        /// <param name="outXlsFilePath">Output xls file path.</param>
        internal static void GenerateXLS_CountOverTime(IExcelWorkSheetFill contentSrc, XLSOptions opt, string outXlsFilePath)
        {
            using (WorkBook wkb = new WorkBook(outXlsFilePath))
            {
                WorkSheet dataWorkSheet = wkb.CreateWorkSheet(opt.DataWSName);
                WorkSheet chartWorkSheet = wkb.CreateWorkSheet(opt.ChartWSName);
                //header for time-of-occurrece is at cell A1
                uint rows, cols;
                // The content source writes the data and reports how many rows and columns it
                // used; everything after this, including the chart ranges, is sized from those two
                // counts.
                contentSrc.FillExcelWorkSheet(dataWorkSheet, out rows, out cols);

                {
                    Cell cell = dataWorkSheet.Cell(1, 1, true);
                    cell.SetStyle(ECellStyle.DateHeader);
                }

                // setting style by column
                for (uint col = 2; col <= cols; col++)
                {
                    Cell cell = dataWorkSheet.Cell(1, col, true);
                    cell.SetStyle(ECellStyle.SeriesHeader);
                }

                // Column 1 holds the dates and gets a wider width than the series columns 2 to
                // cols.
                dataWorkSheet.Column(1).SetWidthPxl(110, 7);
                dataWorkSheet.Column(2, cols).SetWidthPxl(48, 7);

                ChartDataSource dataSrc = new ChartDataSource(dataWorkSheet, rows, cols);
                ChartOptions chartOpt = new ChartOptions(chartWorkSheet, opt.ChartOptions);
                DrawChart_CountOverTime(dataSrc, chartOpt);
            }
        }

        private static void DrawChart_TopNCount<T>(ChartDataSource dataSrc, ChartOptions chartOpt)
            where T : BaseChart
        {
            // The top-N layout has one data row: series names run across row 1 from column 2,
            // their counts across row 2, and cell (2,1) is the single category label. With cols =
            // 4, the names are columns 2 to 4 of row 1 and the values are the same columns of row
            // 2.
            CellReference categoryLabels = new CellReference(dataSrc.Rows.First + 1, dataSrc.Cols.First);
            Range dataCols = new Range(dataSrc.Cols.First + 1, dataSrc.Cols.Last); // first columns containes labels (ignore)
            CellRangeReference dataNames = new CellRangeReference(dataSrc.Rows.First, dataCols);
            CellRangeReference dataValues = new CellRangeReference(dataSrc.Rows.First + 1, dataCols);

            T chart = Activator.CreateInstance(typeof(T), chartOpt.DestWorkSheet, chartOpt.Title) as T;
            chart.FillValues(dataSrc.WorkSheetName, categoryLabels, dataNames, dataValues, chartOpt.CatAxisTitle, chartOpt.ValAxisTitle);
            chart.SetChartLocation(chartOpt.RowSize, chartOpt.ColSize);
        }

        private static void DrawChart_TopNCount(ChartDataSource dataSrc, ChartOptions chartOpt)
        {
            // Bar and pie charts are accepted for top-N results, while a line chart is refused as
            // a bad request.
            switch (chartOpt.ChartType)
            {
                case EChartType.LineChart: throw new ExceptionBadRequest("Line chart is not supported for top-n-count statistics!");
                case EChartType.BarChart: DrawChart_TopNCount<BarChart>(dataSrc, chartOpt); break;
                case EChartType.PieChart: DrawChart_TopNCount<PieChart>(dataSrc, chartOpt); break;
            }
        }

        /// <summary>
        /// Generate XLS file with TopNCount results inside with chart.
        /// </summary>
        /// <param name="contentSrc">Valid statistics request result.</param>
        /// <param name="opt">XLS file generation options.</param>
        /// <param name="outXlsFilePath">Output xls file path.</param>
        internal static void GenerateXLS_TopNCount(IExcelWorkSheetFill contentSrc, XLSOptions opt, string outXlsFilePath)
        {
            using (WorkBook wkb = new WorkBook(outXlsFilePath))
            {
                WorkSheet dataWorkSheet = wkb.CreateWorkSheet(opt.DataWSName);
                WorkSheet chartWorkSheet = wkb.CreateWorkSheet(opt.ChartWSName);

                uint rows, cols;
                contentSrc.FillExcelWorkSheet(dataWorkSheet, out rows, out cols);

                {
                    // In the first column, only the row label of the single data row, cell (2,1),
                    // gets the header style.
                    Cell cell = dataWorkSheet.Cell(2, 1, true);
                    cell.SetStyle(ECellStyle.DateHeader);
                }

                // setting style by column
                for (uint cl = 2; cl <= cols; cl++)
                {
                    Cell cell = dataWorkSheet.Cell(1, cl, true);
                    cell.SetStyle(ECellStyle.SeriesHeader);
                }

                // All columns, the label column included, share one width here.
                dataWorkSheet.Column(1, cols).SetWidthPxl(48, 7);

                ChartDataSource dataSrc = new ChartDataSource(dataWorkSheet, rows, cols);
                ChartOptions chartOpt = new ChartOptions(chartWorkSheet, opt.ChartOptions);
                DrawChart_TopNCount(dataSrc, chartOpt);
            }
        }
    }
}
