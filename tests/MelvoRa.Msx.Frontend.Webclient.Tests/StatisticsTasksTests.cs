/*
 * Tests the export of CSV statistics to an Excel workbook and the task id prefix. Xlsx passes
 * semicolon-separated CSV with daily scale through ControllerServicesStatistics.GenerateXls and
 * opens the response bytes read-only with the OpenXML SDK. Runner subclasses TaskRunner with no
 * work in RunTask, so TaskIdentifier can be read.
 */
using System.IO;
using System.Linq;
using Autofac;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Statistics;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using Xunit;
using static DBSchema.Root;

public class StatisticsTasksTests
{
    /// <summary>
    /// Every file name resolves to one generic binary MIME type.
    /// </summary>
    private sealed class Mime : IMimeTypeResolver { public string Resolve(string f) => "application/octet-stream"; }

    private static SpreadsheetDocument Xlsx(string csv)
    {
        // Only the MIME resolver is given; the other constructor arguments are null.
        var response = new ControllerServicesStatistics(null, new Mime(), null)
            .GenerateXls(new CSV2XLSRequest(csv, EDateTimeScale.Daily, new XLSOptions()));
        // The response content is read synchronously through Result, and the package is opened
        // read-only.
        return SpreadsheetDocument.Open(new MemoryStream(response.Content.ReadAsByteArrayAsync().Result), false);
    }

    [Fact]
    public void ExcelReportHasDataSheetAndChart()
    {
        using var doc = Xlsx("Date;Count;Serie\n2024-01-01T10:00:00;3;A\n");
        // Sheets must appear in this order: the data sheet, then the chart sheet.
        Assert.Equal(new[] { "CSV Import", "Chart" }, doc.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.Name.Value));
        // At least one worksheet must hold a drawing that contains a chart.
        Assert.Contains(doc.WorkbookPart.WorksheetParts, w => w.DrawingsPart?.ChartParts.Any() == true);
    }

    [Fact]
    public void CountsOfOneSeriesOnOneDayAreSummed()
    {
        // Two rows share series A and one day, with counts 3 and 4.
        using var doc = Xlsx("Date;Count;Serie\n2024-01-01T10:00:00;3;A\n2024-01-01T11:00:00;4;A\n");
        var data = (WorksheetPart)doc.WorkbookPart.GetPartById(doc.WorkbookPart.Workbook.Sheets.Elements<Sheet>().First().Id);
        var rows = data.Worksheet.Descendants<Row>().ToList();
        // Two rows remain: the header and a single row for that day.
        Assert.Equal(2, rows.Count);
        // The last cell of the data row holds the sum, 3 + 4 = 7.
        Assert.Equal("7", rows[1].Elements<Cell>().Last().CellValue.Text);
    }

    private sealed class Runner : TaskRunner
    {
        /// <summary>
        /// The task is built with name "t", the given type and a loopback URL.
        /// </summary>
        public Runner(TaskType type) : base(new MelvoRa.Msx.Frontend.Webclient.Tasks.Parameters("t", type, "http://127.0.0.1/", null), null) { }
        public string Id => TaskIdentifier;
        protected override void RunTask(Report r, TaskParameter p, ITasksService s, IChangeLogService c, ILifetimeScope l) { }
    }

    [Fact]
    public void TaskIdentifierIsPrefixedByTaskType()
    {
        // The identifier begins with the type's prefix and an underscore.
        Assert.StartsWith("support-collector_", new Runner(TaskType.TNT_SupportCollector).Id);
    }
}
