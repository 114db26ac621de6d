using System;
using System.Data.Odbc;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using Autofac;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

namespace WebClient.Tests
{
    /// <summary>
    /// The monitor areas (quarantines, statistics, processing logs, live data, change log) through the start's
    /// configuration; rows they read are put into the statistics and web client database (MariaDB `backend`).
    /// </summary>
    public class MonitorAreaTests
    {
        /// <summary>A call as the signed-in anna (her own session unless a token is given): the host whose database settings the signed-in areas load.</summary>
        private static string SignedIn(string path, string json = null, HttpStatusCode status = HttpStatusCode.OK, string token = null) =>
            AreaTests.Body(AccessAreaTests.Send(json == null ? HttpMethod.Get : HttpMethod.Post, path, json, token ?? AccessAreaTests.Token()), status);

        private static void Sql(string sql, params object[] values)
        {
            using (var connection = new OdbcConnection("Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd="))
            using (var command = new OdbcCommand(sql, connection))
            {
                foreach (object value in values)
                    command.Parameters.AddWithValue("p" + command.Parameters.Count, value);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ProcessingLogs_FindTheLogOfASender()
        {
            string sender = "monitor-" + Guid.NewGuid().ToString("N") + "@example.org";
            Sql("INSERT INTO ProcessingLog (StartTime, EndTime, LastModDate, Sender, Recipients, Subject, MessageId, ServerName) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                DateTime.UtcNow, DateTime.UtcNow, DateTime.UtcNow, sender, "anna@example.org", "Monitor report", "<m1@example.org>", "mon1");
            try
            {
                string body = SignedIn("api/tellavel/processinglogs?Sender=" + Uri.EscapeDataString(sender));
                Assert.Contains("\"TotalCount\":1", body);
                Assert.Contains("\"Subject\":\"Monitor report\"", body);
            }
            finally { Sql("DELETE FROM ProcessingLog WHERE Sender = ?", sender); }
        }

        [Fact]
        public void StatisticsHelper_ListTheServersOfTheStatistics()
        {
            string server = "mon-" + Guid.NewGuid().ToString("N");
            Sql("INSERT INTO RPSSummary (NameServer, SummaryStart, SummaryEnd, MailsIn, MailsOut) VALUES (?, ?, ?, ?, ?)", server, DateTime.UtcNow.AddHours(-1), DateTime.UtcNow, 3L, 4L);
            try { Assert.Contains(server, SignedIn("api/tellavel/reporting.svc/stats/servers", token: AccessAreaTests.Token(TokenType.Server, TokenType.Server))); }
            finally { Sql("DELETE FROM RPSSummary WHERE NameServer = ?", server); }
        }

        [Fact]
        public void StatisticsBasic_RefuseAScaleThatIsNoNumber() => Assert.Contains("Parameter value 'day' is not a valid integer",
            SignedIn("api/gbs/reporting.svc/stats/badmail?startDate=2024-01-01&endDate=2024-01-31&scale=day", status: HttpStatusCode.BadRequest));

        [Fact]
        public void StatisticsAdvanced_RefuseAnUnknownScale() => Assert.Contains("A scale of 99 is invalid",
            SignedIn("api/tellavel/reporting.svc/stats/adv/restrictions", "{\"StartDate\":\"2024-01-01T00:00:00Z\",\"EndDate\":\"2024-01-31T00:00:00Z\",\"Scale\":99,\"Filter\":{\"JobNames\":[]}}", status: HttpStatusCode.BadRequest));

        [Fact]
        public void ExcelExport_PutsTheCsvRowsIntoAWorkbook()
        {
            string token = WebApiApplication.BuildContainer().Resolve<ISessionDataEncyptor>().Encrypt(new SessionData { AuthKey = "k", Type = TokenType.Server });
            var response = AreaTests.Send(HttpMethod.Post, "api/tellavel/reporting.svc/stats/csv2xls",
                "{\"CSVContent\":\"Count;Serie\\n40;mon1\\n7;mon2\\n2;mon1\",\"XLSOptions\":{\"ChartOptions\":{\"Type\":1}}}", token);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            using (var workbook = new ZipArchive(new MemoryStream(response.Content.ReadAsByteArrayAsync().Result)))
            using (var sheet = new StreamReader(workbook.GetEntry("xl/worksheets/sheet1.xml").Open()))
                Assert.Contains("<x:v>42</x:v>", sheet.ReadToEnd()); // 40 + 2 for mon1
        }

        [Fact]
        public void ChangeLog_ListTheConfigChangesOfTheInstallation()
        {
            string user = "monitor-" + Guid.NewGuid().ToString("N");
            Sql("INSERT INTO ChangeLog (Action, ContentType, GeminiIdentifier, ModificationDate, LastModDate, TenantIdentifier, UserDisplayName, UserIdentifier, ChangedObjectData) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                1L, 3L, "9A046980-2291-4A9A-A17F-CA5AF075FBDA", DateTime.UtcNow, DateTime.UtcNow, "9A046980-2291-4A9A-A17F-CA5AF075FBDA", user, user + "@example.org", "Monitor note");
            try { Assert.Contains("\"UserDisplayName\":\"" + user + "\"", AreaTests.SignedIn("api/tellavel/changelog/config?limit=-1", type: TokenType.Master)); }
            finally { Sql("DELETE FROM ChangeLog WHERE UserDisplayName = ?", user); }
        }
    }
}
