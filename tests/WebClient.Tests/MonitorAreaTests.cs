/*
 * Checks the reporting export, which turns posted CSV rows into an xlsx workbook, and the change
 * log route, whose rows come from the local MariaDB database. Export signs requests with a
 * Server-type token from a freshly built container and returns the workbook bytes. The tests open
 * those bytes as a zip archive or an OpenXML document to inspect sheet XML, column widths or
 * schema validity. Sql inserts a change log row directly and removes it afterwards.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using Autofac;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

namespace WebClient.Tests
{
    /// <summary>
    /// The monitor areas (Excel export of statistics, change log) through the start's configuration; rows they read are put
    /// into the web client database (MariaDB `backend`).
    /// </summary>
    public class MonitorAreaTests
    {
        /// <summary>
        /// Runs one statement with positional ? placeholders against the backend database. It
        /// answers the first column of the first row as text, or null when there is none, as after
        /// an INSERT or DELETE.
        /// </summary>
        internal static string Sql(string sql, params object[] values)
        {
            using (var connection = new OdbcConnection("Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd="))
            using (var command = new OdbcCommand(sql, connection))
            {
                // ODBC binds by position, so values must come in the order of the ? marks; the
                // names p0, p1 and so on follow from the growing Parameters.Count.
                foreach (object value in values)
                    command.Parameters.AddWithValue("p" + command.Parameters.Count, value);
                connection.Open();
                return command.ExecuteScalar()?.ToString();
            }
        }

        [Fact]
        public void ExcelExport_PutsTheCsvRowsIntoAWorkbook()
        {
            // A container built just for this test supplies the encryptor, and the export route is
            // called here under the Server token type.
            string token = WebApiApplication.BuildContainer().Resolve<ISessionDataEncyptor>().Encrypt(new SessionData { AuthKey = "k", Type = TokenType.Server });
            var response = AreaTests.Send(HttpMethod.Post, "api/tellavel/reporting.svc/stats/csv2xls",
                "{\"CSVContent\":\"Count;Serie\\n40;mon1\\n7;mon2\\n2;mon1\",\"XLSOptions\":{\"ChartOptions\":{\"Type\":1}}}", token);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // An xlsx file is a zip archive, so the first sheet's XML can be read straight from
            // its entry.
            using (var workbook = new ZipArchive(new MemoryStream(response.Content.ReadAsByteArrayAsync().Result)))
            using (var sheet = new StreamReader(workbook.GetEntry("xl/worksheets/sheet1.xml").Open()))
                Assert.Contains("<x:v>42</x:v>", sheet.ReadToEnd()); // 40 + 2 for mon1
        }

        /// <summary>The workbook the Excel export makes of the CSV rows, under a server token.</summary>
        private static MemoryStream Export(string request)
        {
            string token = WebApiApplication.BuildContainer().Resolve<ISessionDataEncyptor>().Encrypt(new SessionData { AuthKey = "k", Type = TokenType.Server });
            var response = AreaTests.Send(HttpMethod.Post, "api/tellavel/reporting.svc/stats/csv2xls", request, token);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return new MemoryStream(response.Content.ReadAsByteArrayAsync().Result);
        }

        [Fact]
        public void ExcelExport_DrawsASchemaValidBarChartOfTheSeriesOverTime()
        {
            // The Date column and Scale feed the chart of the series over time, and the validator
            // must report nothing; any error would show as its XPath and description.
            using (var workbook = SpreadsheetDocument.Open(Export("{\"CSVContent\":\"Date;Count;Serie\\n2024-03-04 10:00:00;3;in\\n2024-03-04 10:00:00;5;out\",\"Scale\":2,\"XLSOptions\":{\"ChartOptions\":{\"Type\":1}}}"), false))
                Assert.Empty(new OpenXmlValidator().Validate(workbook).Select(e => e.Path.XPath + ": " + e.Description));
        }

        [Fact]
        public void ExcelExport_GivesTheTopNColumnsOneWidth()
        {
            // The expected cols element gives columns 1 to 3 a single width entry with customWidth
            // set.
            using (var workbook = new ZipArchive(Export("{\"CSVContent\":\"Count;Serie\\n40;mon1\\n7;mon2\",\"XLSOptions\":{\"ChartOptions\":{\"Type\":1}}}")))
            using (var sheet = new StreamReader(workbook.GetEntry("xl/worksheets/sheet1.xml").Open()))
                Assert.Contains("<x:cols><x:col min=\"1\" max=\"3\" width=\"6.86\" customWidth=\"1\" /></x:cols>", sheet.ReadToEnd());
        }

        [Fact]
        public void ChangeLog_ListTheConfigChangesOfTheInstallation()
        {
            string user = "monitor-" + Guid.NewGuid().ToString("N");
            // A unique user name lets both the assertion and the cleanup match only this row.
            Sql("INSERT INTO ChangeLog (Action, ContentType, GeminiIdentifier, ModificationDate, LastModDate, TenantIdentifier, UserDisplayName, UserIdentifier, ChangedObjectData) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                (long)ObjAccess.Root.ChangeType.Edit, (long)ObjAccess.Root.ChangeLogContentType.PureText, "9A046980-2291-4A9A-A17F-CA5AF075FBDA", DateTime.UtcNow, DateTime.UtcNow, "9A046980-2291-4A9A-A17F-CA5AF075FBDA", user, user + "@example.org", "Monitor note");
            // The finally block deletes the inserted row even when the assertion fails, so runs
            // leave no rows behind.
            try { Assert.Contains("\"UserDisplayName\":\"" + user + "\"", AreaTests.SignedIn("api/tellavel/changelog/config?limit=-1", type: TokenType.Master)); }
            finally { Sql("DELETE FROM ChangeLog WHERE UserDisplayName = ?", user); }
        }
    }
}
