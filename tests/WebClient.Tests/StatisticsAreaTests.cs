/*
 * Writes statistics rows straight into MariaDB through ODBC and checks that the processing-log and
 * the basic, advanced and helper statistics endpoints report them. Before any test runs, the
 * static constructor points the bridgehead's tool domain at a database connection to that same
 * MariaDB, so the reports read the rows written here. Insert writes a row and returns its ID. Job
 * chains a summary, a job name and a job row for the class's server. Call and Config send requests
 * with a fresh token each time. Names made by Unique keep the rows of different runs apart.
 */
using System;
using System.Data.Odbc;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TokenType = ObjAccess.Root.TokenType;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// Processing logs and the basic, advanced and helper statistics, signed in as anna (see AccessAreaTests), over rows put
    /// into the statistics database (MariaDB `backend`; the reports are the procedures of 030_DBSchema/sql/mariadb/statistics_procedures.sql).
    /// </summary>
    public class StatisticsAreaTests
    {
        // Other classes start this one's statics (BridgeheadDomain), maybe longer before its tests than a session lives: sign in per call.
        private static string Token => AccessAreaTests.Token();
        /// <summary>
        /// Config requests carry a token made by AccessAreaTests.Token with the Config and Single
        /// types.
        /// </summary>
        private static string ConfigToken => AccessAreaTests.Token(TokenType.Config, TokenType.Single);
        /// <summary>
        /// One server name per run; every summary row and every report query uses it, so rows from
        /// earlier runs are never summed in.
        /// </summary>
        private static readonly string Server = Unique("stats-srv");

        /// <summary>
        /// Appends the first 8 of the Guid's 32 hex digits, giving for example stats-job, a hyphen
        /// and 8 hex characters.
        /// </summary>
        private static string Unique(string name) => name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// When no method is given, a body makes the request a POST and no body a GET; the token
        /// defaults to a fresh Token.
        /// </summary>
        private static string Call(string path, string json = null, HttpStatusCode status = HttpStatusCode.OK, string token = null, HttpMethod method = null) =>
            AreaTests.Body(AccessAreaTests.Send(method ?? (json == null ? HttpMethod.Get : HttpMethod.Post), path, json, token ?? Token), status);

        /// <summary>
        /// The entity is serialized twice: the endpoint takes a JSON string whose content is the
        /// entity's JSON, the same form Entities reads back as an array of strings.
        /// </summary>
        private static string Config(string schema, object entity = null, HttpMethod method = null) => Call("api/tellavel/datagui/toolconfiguration/" + schema,
            entity == null ? null : JsonConvert.SerializeObject(JsonConvert.SerializeObject(entity)), token: ConfigToken, method: method);

        /// <summary>Runs an insert with the values as parameters and gives the new row's ID.</summary>
        internal static long Insert(string sql, params object[] values)
        {
            // ODBC binds the ? markers by position, so the values must come in the markers' order.
            using (var connection = new OdbcConnection("Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd="))
            using (var command = new OdbcCommand(sql, connection))
            {
                foreach (object value in values)
                    command.Parameters.AddWithValue("p" + command.Parameters.Count, value);
                connection.Open();
                command.ExecuteNonQuery();
                // LAST_INSERT_ID is read on the same open connection, because MariaDB keeps it per
                // connection. The parameters are cleared because the SELECT has no markers.
                command.CommandText = "SELECT LAST_INSERT_ID()";
                command.Parameters.Clear();
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        private static JObject[] Entities(string schema) => JsonConvert.DeserializeObject<string[]>(Config(schema)).Select(JObject.Parse).ToArray();

        /// <summary>
        /// First throws when no entity of the schema has the field equal to the value.
        /// </summary>
        private static string IdOf(string schema, string field, string value) => Entities(schema).First(c => (string)c[field] == value)["ID"].ToString();

        /// <summary>
        /// The statistics, clerk, whitelist, licensing and quarantine (the AQ/UQ/RQ collectors') databases are the ToolDomain's
        /// in the config data; among several domains the reader picks the first that lists the bridgehead (127.0.0.1) as its
        /// server. There is one such domain: made here when the config data has none, else given these connections; all name
        /// the tests' MariaDB database. Updating the connection makes this host's reader load the domains again. Once a run.
        /// </summary>
        internal static void BridgeheadDomain() => _ = Domain.Value;

        /// <summary>
        /// Lazy makes this run once per process. It creates a new MariaDB connection, finds or
        /// creates the bridgehead's domain, points the domain and the three collectors at the
        /// connection, and finally updates the connection.
        /// </summary>
        private static readonly Lazy<string> Domain = new Lazy<string>(() =>
        {
            string name = Unique("stats-db"), created = Call("api/tellavel/dbconnection", JsonConvert.SerializeObject(new { DisplayName = name, DBType = (int)TC.Root.DatabaseType.MariaDb, Server = "127.0.0.1",
                Database = "backend", User = "root", ADOString = "Driver={MariaDB Unicode};Server=[ADOServer];Port=3306;Database=[ADODatabase];Uid=[ADOUser];Pwd=[ADOPwd]" }));
            string id = JObject.Parse(created)["ID"].ToString();
            string domain = Entities("ToolServer").FirstOrDefault(s => (string)s["Name"] == "127.0.0.1" && (long)s["Domain_RefID"] != 0)?["Domain_RefID"].ToString();
            if (domain == null)
            {
                Config("ToolDomain", new { DisplayName = name });
                // domain is assigned inside the anonymous object, taking the ID of the domain just
                // created under the unique name.
                Config("ToolServer", new { Name = "127.0.0.1", Domain_RefID = domain = IdOf("ToolDomain", "DisplayName", name) });
            }
            // The PUT sets only these four references, all naming the connection just created.
            Config("ToolDomain/" + domain, new { ClerkConfiguration_RefID = id, StatisticsDB_RefID = id, WhitelistDB_RefID = id, Licensing_RefID = id }, HttpMethod.Put);
            foreach (string collector in new[] { "CollectorInfoAQ", "CollectorInfoUQ", "CollectorInfoRQ" })
            {
                string existing = Entities(collector).FirstOrDefault(c => c["Domain_RefID"].ToString() == domain)?["ID"].ToString();
                // A collector already on this domain is updated with a PUT on its ID; otherwise a
                // new one is posted.
                Config(collector + (existing == null ? "" : "/" + existing), new { Domain_RefID = domain, Database_RefID = id }, existing == null ? null : HttpMethod.Put);
            }
            // Sending the unchanged connection back as an update is what makes the reader load the
            // domains again. It comes last, so that reload sees all the changes above.
            Call("api/tellavel/dbconnection/" + id, created, method: HttpMethod.Put);
            return domain;
        });

        /// <summary>
        /// Runs BridgeheadDomain before any test of the class. Server is already set by then,
        /// because static field initializers run before the static constructor's body.
        /// </summary>
        static StatisticsAreaTests() => BridgeheadDomain();

        /// <summary>One summary of the class's server on 5 March 2024, 10:15 UTC, with one job of the given name and type.</summary>
        private static long Job(string jobName, long jobType)
        {
            // The summary spans a quarter hour inside the day the report queries ask for, with 10
            // mails in and 4 out. The job row counts 1 run with a duration of 2.5, and its ID is
            // returned so action or analysis rows can point at it.
            long summary = Insert("INSERT INTO RPSSummary (NameServer, SummaryStart, SummaryEnd, MailsIn, MailsOut) VALUES (?, ?, ?, ?, ?)",
                Server, new DateTime(2024, 3, 5, 10, 15, 0), new DateTime(2024, 3, 5, 10, 30, 0), 10L, 4L);
            long beJob = Insert("INSERT INTO RPBEJob (Name) VALUES (?)", jobName);
            return Insert("INSERT INTO RPSJob (Summary, BEJob, JobType, Count, Duration) VALUES (?, ?, ?, ?, ?)", summary, beJob, jobType, 1L, 2.5);
        }

        [Fact]
        public void ProcessingLogs_FindTheLogOfASender()
        {
            string sender = Unique("stats") + "@example.org";
            Insert("INSERT INTO ProcessingLog (StartTime, EndTime, LastModDate, Sender, Recipients, Subject, MessageId, ServerName) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                DateTime.UtcNow, DateTime.UtcNow, DateTime.UtcNow, sender, "anna@example.org", "Statistics report", "<s1@example.org>", Server);
            // The sender is unique, so exactly one log matches, which gives TotalCount 1.
            string body = Call("api/tellavel/processinglogs?Sender=" + Uri.EscapeDataString(sender));
            Assert.Contains("\"TotalCount\":1", body);
            Assert.Contains("\"Subject\":\"Statistics report\"", body);
        }

        [Fact]
        public void StatisticsBasic_SumTheBadmailsOfADay()
        {
            long job = Job(Unique("stats-job"), (long)DBSchema.RPQBase.JobTypeValue.Inbound);
            long badmail = Insert("INSERT INTO RPBEAction (Name) VALUES (?)", "Badmail");
            // Two badmail rows of the same job, with counts 5 and 2, so the day's report sums them
            // to 7.
            Insert("INSERT INTO RPSAction (Job, BEAction, Type, Count, Size) VALUES (?, ?, ?, ?, ?)", job, badmail, (long)TC.Root.ActionType.Badmail, 5L, 500L);
            Insert("INSERT INTO RPSAction (Job, BEAction, Type, Count, Size) VALUES (?, ?, ?, ?, ?)", job, badmail, (long)TC.Root.ActionType.Badmail, 2L, 200L);
            // The window runs from midnight of the summary's day to the next midnight, so the
            // quarter hour falls inside it.
            string body = Call("api/gbs/reporting.svc/stats/badmail?startDate=2024-03-05T00:00:00Z&endDate=2024-03-06T00:00:00Z&scale=2&timeOffset=0&server=" + Server);
            Assert.Contains("\"ActionCount\":7", body);
        }

        [Fact]
        public void StatisticsAdvanced_SumTheRestrictionsOfAJob()
        {
            string jobName = Unique("stats-job");
            long job = Job(jobName, (long)DBSchema.RPQBase.JobTypeValue.Inbound);
            long restriction = Insert("INSERT INTO RPBEAnalyse (Name) VALUES (?)", "Restricted word");
            Insert("INSERT INTO RPSAnalyse (Job, BEAnalyse, Type, Count, Cost) VALUES (?, ?, ?, ?, ?)", job, restriction, (long)DBSchema.RPQAnalyse.AnalyseTypeValue.CwContent, 3L, 30L);
            Insert("INSERT INTO RPSAnalyse (Job, BEAnalyse, Type, Count, Cost) VALUES (?, ?, ?, ?, ?)", job, restriction, (long)DBSchema.RPQAnalyse.AnalyseTypeValue.ProcessingTime, 9L, 90L); // processing time: not counted
            // Filtering on the unique job name keeps the analyses of other jobs out of the sum.
            string body = Call("api/tellavel/reporting.svc/stats/adv/restrictions", "{\"StartDate\":\"2024-03-05T00:00:00Z\",\"EndDate\":\"2024-03-06T00:00:00Z\",\"Scale\":2,\"TimeOffset\":0,\"Server\":\"" + Server + "\",\"Filter\":{\"JobNames\":[\"" + jobName + "\"]}}");
            Assert.Contains("\"AnalyseCount\":3", body);
            Assert.DoesNotContain("\"AnalyseCount\":9", body);
        }

        /// <summary>
        /// An unsupported scale is refused with BadRequest and a message that names the value.
        /// </summary>
        [Fact]
        public void StatisticsAdvanced_RefuseAnUnknownScale() => Assert.Contains("A scale of 99 is invalid",
            Call("api/tellavel/reporting.svc/stats/adv/restrictions", "{\"StartDate\":\"2024-01-01T00:00:00Z\",\"EndDate\":\"2024-01-31T00:00:00Z\",\"Scale\":99,\"Filter\":{\"JobNames\":[]}}", HttpStatusCode.BadRequest));

        [Fact]
        public void StatisticsHelper_ListTheJobsOfTheStatistics()
        {
            string jobName = Unique("stats-job");
            Job(jobName, (long)TC.Root.JobTypes.JobSpam);
            // The helper list is read with a token of the Server and Server types and must name
            // the job inserted just before.
            Assert.Contains("\"DisplayName\":\"" + jobName + "\"", Call("api/tellavel/reporting.svc/stats/jobs", token: AccessAreaTests.Token(TokenType.Server, TokenType.Server)));
        }
    }
}
