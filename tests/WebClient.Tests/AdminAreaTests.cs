/*
 * Calls admin endpoints through the in-memory server of AccessAreaTests, using one static session
 * token of anna that Call attaches unless it is given another token. The static constructor runs
 * StatisticsAreaTests.BridgeheadDomain once, before the first test. The instance constructor sets
 * the remoting protocol to http before each test. Some tests seed statistics or quarantine rows
 * with SQL and check what the endpoints report. Others change the token type, or the roles inside
 * the session, to reach endpoints gated by them.
 */
using System;
using System.Net;
using System.Net.Http;
using Autofac;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TokenType = ObjAccess.Root.TokenType;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// The user's list change log, the data GUI, trailer document text, job types, advanced statistics and updater status,
    /// signed in as anna (see AccessAreaTests); rows are put into the tests' MariaDB database (StatisticsAreaTests.BridgeheadDomain).
    /// </summary>
    public class AdminAreaTests : IClassFixture<MailServerStandIn>
    {
        static AdminAreaTests() => StatisticsAreaTests.BridgeheadDomain();

        /// <summary>
        /// xUnit builds an instance per test, so this runs before each test; it changes the object
        /// the shared container's options monitor returns, so the value stays for later callers
        /// too.
        /// </summary>
        public AdminAreaTests() => AccessAreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";

        /// <summary>
        /// Signed in once when the class is initialised; every test shares this session.
        /// </summary>
        private static readonly string Token = AccessAreaTests.Token();

        /// <summary>
        /// Passing a token replaces the shared session for one call; status defaults to OK and is
        /// checked by AreaTests.Body, which returns the body.
        /// </summary>
        private static string Call(HttpMethod method, string path, string json = null, HttpStatusCode status = HttpStatusCode.OK, string token = null) =>
            AreaTests.Body(AccessAreaTests.Send(method, path, json, token ?? Token), status);

        /// <summary>
        /// Appends the first 8 hex digits of a new Guid, for example "jobtypes-1a2b3c4d", so names
        /// from repeated runs differ.
        /// </summary>
        private static string Unique(string name) => name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void ChangeLog_ListsTheUsersWhitelistChanges()
        {
            string address = Unique("changelog") + "@example.net";
            Call(HttpMethod.Post, "api/tellavel/userdata.svc/whitelist/add", "{\"Addresses\":[\"" + address + "\"]}");
            // The unique address can only be in the log if this run's whitelist add was recorded.
            Assert.Contains(address, Call(HttpMethod.Get, "api/tellavel/changelog/userlist?limit=-1"));
        }

        /// <summary>
        /// In a session whose only role may view address lists but neither see all nor orphaned ones, the address lists' change log
        /// holds the changes of a list the user may see, not those of a deleted list.
        /// </summary>
        [Fact]
        public void ChangeLog_OfAddressListsGivesAViewOnlyRoleTheChangesItMaySee()
        {
            // Creates a list and sends it back with a changed Comment, so there is an update as
            // well as the creation; it returns the ID so the caller can delete one of the lists.
            string Changed(string name)
            {
                JObject list = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/addresslist", "{\"DisplayName\":\"" + name + "\"}"));
                list["Comment"] = "changed";
                Call(HttpMethod.Put, "api/tellavel/addresslist/" + list["ID"], list.ToString());
                return list["ID"].ToString();
            }
            string kept = Unique("changelog-kept"), deleted = Unique("changelog-deleted");
            Changed(kept);
            // The delete must answer 204; that list's changes must afterwards be hidden from the
            // restricted role.
            Assert.Equal(HttpStatusCode.NoContent, AccessAreaTests.Send(HttpMethod.Delete, "api/tellavel/addresslist/" + Changed(deleted), token: Token).StatusCode);
            // The role's one permission allows View and denies SeeAll and SeeOrphaned, sent as the
            // integer values of the Access enum.
            string role = JObject.Parse(Call(HttpMethod.Post, "api/gbs/role", "{\"DisplayName\":\"" + Unique("list viewer") + "\",\"Permissions\":[{\"_SchemaName\":\"Perm_AddressListBase\","
                + "\"View\":" + (int)ObjAccess.Root.Access.Allowed + ",\"SeeAll\":" + (int)ObjAccess.Root.Access.Denied + ",\"SeeOrphaned\":" + (int)ObjAccess.Root.Access.Denied + "}]}"))["ID"].ToString();
            var sessions = AccessAreaTests.Container.Resolve<ISessionDataEncyptor>();
            SessionData session = sessions.Decrypt(Token);
            // The shared session keeps its user, but its role list is replaced by just the new
            // role, so permissions come from that role alone.
            session.RoleIds = new[] { long.Parse(role) };
            string changes = Call(HttpMethod.Get, "api/tellavel/addresslist/changelogs?limit=-1", token: sessions.Encrypt(session));
            Assert.Contains(kept, changes);
            Assert.DoesNotContain(deleted, changes);
        }

        [Fact]
        public void DataGui_DeletesACreatedEntityByTheIdItAnswers()
        {
            // The data GUI is called with a Config token owned by Single.
            string config = AccessAreaTests.Token(TokenType.Config, TokenType.Single), path = "api/tellavel/datagui/toolconfiguration/DBConnection";
            // The entity goes out as a JSON string holding JSON (SerializeObject of a string), and
            // the answer is also a JSON string, so it is deserialized to a string before being
            // parsed as an object.
            string created = JsonConvert.DeserializeObject<string>(Call(HttpMethod.Post, path, JsonConvert.SerializeObject("{\"DisplayName\":\"" + Unique("datagui") + "\"}"), token: config));
            string id = JObject.Parse(created)["ID"].ToString();
            Call(HttpMethod.Delete, path + "/" + id, token: config);
            // After the delete, reading the same ID must give 404.
            Call(HttpMethod.Get, path + "/" + id, status: HttpStatusCode.NotFound, token: config);
        }

        [Fact]
        public void DataGui_AnswersNotFoundForDeletingAnUnknownId() => Call(HttpMethod.Delete, "api/tellavel/datagui/toolconfiguration/DBConnection/987654321",
            status: HttpStatusCode.NotFound, token: AccessAreaTests.Token(TokenType.Config, TokenType.Single));

        [Fact]
        public void TrailerDocuments_GiveTheTextBody()
        {
            // BodyText and BodyHtml hold different words, so the text endpoint can be shown to
            // return only the plain one.
            string id = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/trailer/document",
                "{\"DisplayName\":\"" + Unique("trailer-text") + "\",\"BodyText\":\"Plain regards\",\"BodyHtml\":\"<b>Html regards</b>\"}"))["ID"].ToString();
            string text = Call(HttpMethod.Get, "api/tellavel/trailer/document/" + id + "/text");
            Assert.Contains("Plain regards", text);
            Assert.DoesNotContain("Html regards", text);
        }

        [Fact]
        public void StatisticsHelper_ListsTheJobTypesOfTheStatistics()
        {
            // The summary gets a unique server name, and Insert's result becomes the job's Summary
            // key.
            long summary = StatisticsAreaTests.Insert("INSERT INTO RPSSummary (NameServer, SummaryStart, SummaryEnd, MailsIn, MailsOut) VALUES (?, ?, ?, ?, ?)",
                Unique("jobtypes"), DateTime.UtcNow, DateTime.UtcNow, 1L, 1L);
            StatisticsAreaTests.Insert("INSERT INTO RPSJob (Summary, BEJob, JobType, Count, Duration) VALUES (?, ?, ?, ?, ?)", summary, 0L, (long)TC.Root.JobTypes.JobSpam, 1L, 1.0);
            // This endpoint is called with a Server token owned by Server.
            Assert.Contains("JobSpam", Call(HttpMethod.Get, "api/tellavel/reporting.svc/stats/jobtypes", token: AccessAreaTests.Token(TokenType.Server, TokenType.Server)));
        }

        [Fact]
        public void AdminQuarantine_ListsTheJobTypesOfItsItems()
        {
            string location = QuarantineAreaTests.UploadLocation();
            QuarantineAreaTests.Insert("QuarantineViewAdmin", Unique("jobtypes"), location: location);
            // The update finds the quarantine row by the location key it was inserted with.
            StatisticsAreaTests.Insert("UPDATE QuarantineViewAdmin SET JobType = ? WHERE LocationKey = ?", (long)TC.Root.JobTypes.JobSpam, location);
            Assert.Contains("JobSpam", Call(HttpMethod.Get, "api/tellavel/admindata.svc/quarantine/jobtypes"));
        }

        /// <summary>One summary of 10 mails whose job has two restriction rows of one type: the summary and the job are counted once.</summary>
        [Fact]
        public void StatisticsAdvanced_CountASummaryOnceHoweverManyRowsItsJobHas()
        {
            string server = Unique("stats-once"), jobName = Unique("stats-job");
            // The summary spans a quarter hour inside the request's one-day window, with MailsIn
            // 10 and MailsOut 4.
            long summary = StatisticsAreaTests.Insert("INSERT INTO RPSSummary (NameServer, SummaryStart, SummaryEnd, MailsIn, MailsOut) VALUES (?, ?, ?, ?, ?)",
                server, new DateTime(2024, 3, 5, 10, 15, 0), new DateTime(2024, 3, 5, 10, 30, 0), 10L, 4L);
            // The inner Insert creates the named RPBEJob first; the request's filter selects the
            // job by that name.
            long job = StatisticsAreaTests.Insert("INSERT INTO RPSJob (Summary, BEJob, JobType, Count, Duration) VALUES (?, ?, ?, ?, ?)",
                summary, StatisticsAreaTests.Insert("INSERT INTO RPBEJob (Name) VALUES (?)", jobName), (long)DBSchema.RPQBase.JobTypeValue.Inbound, 1L, 2.5);
            long restriction = StatisticsAreaTests.Insert("INSERT INTO RPBEAnalyse (Name) VALUES (?)", "Restricted word");
            // Two analysis rows of the same job, restriction and type, with counts 3 and 4 and
            // costs 30 and 40.
            StatisticsAreaTests.Insert("INSERT INTO RPSAnalyse (Job, BEAnalyse, Type, Count, Cost) VALUES (?, ?, ?, ?, ?), (?, ?, ?, ?, ?)", job, restriction, (long)DBSchema.RPQAnalyse.AnalyseTypeValue.CwContent, 3L, 30L, job, restriction, (long)DBSchema.RPQAnalyse.AnalyseTypeValue.CwContent, 4L, 40L);
            // Limiting the query to this run's server and job name keeps rows from other tests out
            // of the counts.
            string body = Call(HttpMethod.Post, "api/tellavel/reporting.svc/stats/adv/restrictions", "{\"StartDate\":\"2024-03-05T00:00:00Z\",\"EndDate\":\"2024-03-06T00:00:00Z\",\"Scale\":2,\"TimeOffset\":0,\"Server\":\"" + server + "\",\"Filter\":{\"JobNames\":[\"" + jobName + "\"]}}");
            // The counts 3 + 4 give 7. A join that repeated the summary for each row would report
            // MailsIN 20 and JobCount 2 instead of 10 and 1; the trailing commas stop 10 or 1 from
            // matching a longer number such as 100.
            Assert.Contains("\"AnalyseCount\":7", body);
            Assert.Contains("\"MailsIN\":10,", body);
            Assert.Contains("\"JobCount\":1,", body);
        }

        /// <summary>A key manager made from its template's values carries the template's updater, whose status is read and set.</summary>
        [Fact]
        public void UpdaterStatus_IsReadAndSetForACreatedKeyManager()
        {
            string id = JObject.Parse(Call(HttpMethod.Post, "api/gbs/keymanager",
                "{\"DisplayName\":\"" + Unique("updater kms") + "\",\"UsePgpCache\":true,\"Updater\":{\"UpdateCheck\":true,\"UpdateInterval\":3600}}"))["ID"].ToString();
            // After a key manager with UsePgpCache and an Updater block is created, the overall
            // updater status must report SyncPgp true.
            Assert.Contains("\"SyncPgp\":true", Call(HttpMethod.Get, "api/tellavel/serveradmin/updaterstatus"));
            var status = JObject.Parse(Call(HttpMethod.Get, "api/tellavel/serveradmin/engine/update/status/" + id));
            status["SyncPgp"] = false;
            // The manager's own status is read, SyncPgp is flipped, and the whole object is sent
            // back; the PUT answer must carry the new value.
            Assert.Contains("\"SyncPgp\":false", Call(HttpMethod.Put, "api/tellavel/serveradmin/engine/update/status/" + id, status.ToString()));
        }

        /// <summary>A virus scanner and a PGP engine made from its template have no updater: the updater status leaves them out.</summary>
        [Fact]
        public void UpdaterStatus_LeavesOutProgramsWithoutAnUpdater()
        {
            string scanner = Unique("updater scanner"), pgp = Unique("updater pgp");
            Call(HttpMethod.Post, "api/tellavel/virusscanner?schemaname=EPAVSophosSXL", "{\"DisplayName\":\"" + scanner + "\",\"TimeOut\":60}");
            // The PGP engine is built from the server's template with only its name and timeout
            // changed, then posted under the EPPGP schema.
            JObject engine = JObject.Parse(Call(HttpMethod.Get, "api/tellavel/cryptengines/template/pgp"));
            engine["DisplayName"] = pgp;
            engine["TimeOut"] = 60;
            Call(HttpMethod.Post, "api/tellavel/cryptengines?schemaname=EPPGP", engine.ToString());
            string status = Call(HttpMethod.Get, "api/tellavel/serveradmin/updaterstatus");
            // The answer must still be an updater status, so the missing names are not due to an
            // empty or failed reply.
            Assert.Contains("\"UpdateActive\":", status);
            Assert.DoesNotContain(scanner, status);
            Assert.DoesNotContain(pgp, status);
        }
    }
}
