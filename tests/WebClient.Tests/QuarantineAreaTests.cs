using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using Autofac;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

namespace WebClient.Tests
{
    /// <summary>
    /// The quarantine areas through the start's configuration, signed in as anna. The quarantine databases are the bridgehead
    /// domain's collectors' (StatisticsAreaTests.BridgeheadDomain); the allowed locations come from the mail server's configuration.
    /// </summary>
    public class QuarantineAreaTests : IClassFixture<MailServerStandIn>
    {
        static QuarantineAreaTests() => StatisticsAreaTests.BridgeheadDomain();

        /// <summary>The body of a call under anna's signed-in session (AccessAreaTests), anna's own token.</summary>
        private static string Call(string path, string json = null, HttpStatusCode status = HttpStatusCode.OK) => AreaTests.Body(AccessAreaTests.Send(
            json == null ? HttpMethod.Get : HttpMethod.Post, path, json, AccessAreaTests.Token()), status);

        private const string Connection = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=";

        /// <summary>Puts a row into a quarantine view table of the web client's MariaDB database; answers its location key.</summary>
        internal static string Insert(string table, string subject, string recipients = "anna@example.org", string location = null, string item = "i1")
        {
            location ??= Guid.NewGuid().ToString("N").Substring(0, 20);
            using var connection = new OdbcConnection(Connection);
            connection.Open();
            using var command = new OdbcCommand("INSERT INTO `" + table + "` (LocationKey, ItemKey, ServerName, Subject, Recipients, Sender, Direction, InsertDate, LastRequestDate, AttachmentCount, "
                + "AttachmentNames, ItemType, JobType, JobDisplayName, Label, LocationName, MailSender, RecipientId, ReviewStatus) VALUES (?, ?, 'mx1', ?, ?, 'x@example.com', 1, NOW(), NOW(), 0, '', 1, 0, '', '', '', '', '', 0)", connection);
            command.Parameters.AddWithValue("l", location);
            command.Parameters.AddWithValue("i", item);
            command.Parameters.AddWithValue("s", subject);
            command.Parameters.AddWithValue("r", recipients);
            command.ExecuteNonQuery();
            return location;
        }

        /// <summary>
        /// Adds a location, shown in the user and outbound quarantine, to the mail server's configuration, as the
        /// configuration area downloads and uploads it; answers the location's key, its ObjectID.
        /// </summary>
        internal static string UploadLocation()
        {
            var ctx = MailServerAreaTests.Configuration();
            var location = ctx.CreateInstance<TC.FileSystemLocation>();
            location.DisplayName = "quarantine area location";
            location.ShowInUserQuarantine = location.ShowInOutboundQuarantine = true;
            ctx.UpdateEntity(location);
            string config = Convert.ToBase64String(Encoding.UTF8.GetBytes(SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options { IgnoreNonPersistant = false })));
            string token = AreaTests.Container.Resolve<ISessionDataEncyptor>().Encrypt(new SessionData { AuthKey = "k", Type = TokenType.Single });
            AreaTests.Send(HttpMethod.Post, "api/tellavel/configuration/lock", null, token);
            AreaTests.Send(HttpMethod.Put, "api/tellavel/configuration/upload", "{\"Data\":\"" + config + "\"}", token);
            AreaTests.Send(HttpMethod.Post, "api/tellavel/configuration/unlock", null, token);
            AccessAreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";
            return location.ObjectID.ToString();
        }

        /// <summary>A view's items whose subject is the one sent.</summary>
        private static string Items(string view, string subject) =>
            Call("api/tellavel/" + view + ".svc/quarantine/items", "{\"FilterOptions\":{\"CustomFilter\":{\"Subject\":\"" + subject + "\"}}}");

        /// <summary>Each view lists its table's row of the subject sent in the location the mail server allows, not those of other locations or subjects.</summary>
        [Theory]
        [InlineData("admindata", "QuarantineViewAdmin")]
        [InlineData("userdata", "QuarantineViewUser")]
        [InlineData("reviewerdata", "QuarantineViewReview")]
        public void QuarantineViews_ListTheRowsOfTheSubjectSentInTheAllowedLocations(string view, string table)
        {
            string location = UploadLocation(), subject = "quarantine area " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Insert(table, subject, location: location);
            Insert(table, subject);
            Insert(table, "other", location: location);
            string body = Items(view, subject);
            Assert.Contains("\"TotalCount\":1", body);
        }

        [Fact]
        public void QuarantineMonitor_ListsTheAvailableQuarantines() => Assert.Matches(AvailableLocations, Call("api/tellavel/monitor/quarantines/available"));

        [Fact]
        public void TenantQuarantine_ListsTheAvailableQuarantines() => Assert.Matches(AvailableLocations, Call("api/tellavel/admindata.svc/quarantine/available"));

        /// <summary>The references of the configuration's locations the user may see; which those are depends on the locations the other tests made.</summary>
        private const string AvailableLocations = @"^\[(\{""LocType"":\d+,""ObjectID"":\d+[^{}]*\},?)*\]$";

        [Fact]
        public void DelegatedQuarantine_ListsTheDelegations() => Assert.Contains("\"_SchemaName\":\"DirectoryUser4UserDelegation\"", Call("api/tellavel/userdata.svc/delegated/users"));

        /// <summary>A location of each type the route shows is made from its template, read back with the template's options
        /// (quarantine: ParkOptions, review: ReviewOptions, bridge: BridgeConfiguration), changed and deleted.</summary>
        [Fact]
        public void Locations_OfEachVisibleTypeAreMadeFromTheTemplateReadBackChangedAndDeleted()
        {
            var options = new Dictionary<long, string> { [(long)TC.Root.LocationType.Quarantine] = "ParkOptions", [(long)TC.Root.LocationType.Review] = "ReviewOptions", [(long)TC.Root.LocationType.Bridge] = "BridgeConfiguration" };
            foreach (long type in new[] { (long)TC.Root.LocationType.Quarantine, (long)TC.Root.LocationType.Audit, (long)TC.Root.LocationType.Review, (long)TC.Root.LocationType.Bridge, (long)TC.Root.LocationType.ClerkRetroactive })
            {
                JObject location = JObject.Parse(Call("api/tellavel/quarantine/template?quarantineType=" + type));
                location["DisplayName"] = location["Path"] = "location " + Guid.NewGuid().ToString("N");
                location["MaxAge"] = 7;
                string path = "api/tellavel/quarantine/" + JObject.Parse(Call("api/tellavel/quarantine", location.ToString()))["ID"];
                JObject read = JObject.Parse(Call(path));
                Assert.Equal(type, (long)read["LocType"]);
                if (options.TryGetValue(type, out string member))
                {
                    Assert.Equal(JTokenType.Object, location[member]?.Type);
                    Assert.Equal(JTokenType.Object, read[member]?.Type);
                }
                read["Comment"] = "changed";
                Assert.Contains("\"Comment\":\"changed\"", Put(path, read.ToString()));
                Assert.Equal(HttpStatusCode.NoContent, AccessAreaTests.Send(HttpMethod.Delete, path, token: AccessAreaTests.Token()).StatusCode);
            }
        }

        /// <summary>A notification template that a review location's insert options name is not deleted.</summary>
        [Fact]
        public void ReviewLocation_KeepsTheNotificationTemplateItsInsertOptionsName()
        {
            string name = "insert notification " + Guid.NewGuid().ToString("N"), template = JObject.Parse(Call("api/tellavel/notificationtpl", "{\"DisplayName\":\"" + name + "\"}"))["ID"].ToString();
            JObject location = JObject.Parse(Call("api/tellavel/quarantine/template?quarantineType=8"));
            location["DisplayName"] = location["Path"] = name;
            location["MaxAge"] = 7;
            location["ReviewOptions"]["InsertNotification_Ref"] = new JObject { ["ObjectID"] = template };
            Call("api/tellavel/quarantine", location.ToString());
            Assert.Equal(HttpStatusCode.PreconditionFailed, AccessAreaTests.Send(HttpMethod.Delete, "api/tellavel/notificationtpl/" + template, token: AccessAreaTests.Token()).StatusCode);
        }

        /// <summary>The installed clerk location (the clerk journal template's) is saved back as it reads.</summary>
        [Fact]
        public void ClerkLocation_IsSavedBackAsItReads() => Assert.Contains("\"Path\":\"Clerk\"", Put("api/tellavel/quarantine/1", Call("api/tellavel/quarantine/1")));

        private static string Put(string path, string json) => AreaTests.Body(AccessAreaTests.Send(HttpMethod.Put, path, json, AccessAreaTests.Token()), HttpStatusCode.OK);

        /// <summary>Deletes the user view's row of the subject sent as the web host does, with a request context, which takes the
        /// status the service sends; answers the row's id, the status and the body.</summary>
        private static (string Id, int Status, string Body) Delete(string subject)
        {
            string token = AccessAreaTests.Token(), id = (string)JObject.Parse(Items("userdata", subject))["Items"][0]["ItemId"];
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", AppDomain.CurrentDomain.BaseDirectory, "", "", TextWriter.Null));
            try
            {
                string body = AreaTests.Body(AccessAreaTests.Send(HttpMethod.Post, "api/tellavel/userdata.svc/quarantine/delete", "{\"Identifiers\":[{\"ItemId\":\"" + id + "\"}]}", token), HttpStatusCode.OK);
                return (id, HttpContext.Current.Response.StatusCode, body);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        /// <summary>An item on a mail server that cannot be reached (mx1) is not deleted: the user view reports it failed, with 400.</summary>
        [Fact]
        public void UserQuarantine_ReportsAnItemTheMailServerDidNotDeleteAsFailed()
        {
            string subject = "undeleted " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Insert("QuarantineViewUser", subject, location: UploadLocation());
            var (id, status, body) = Delete(subject);
            Assert.Equal("{\"failedIds\":[{\"ItemId\":\"" + id + "\"}]}", body);
            Assert.Equal(400, status);
        }

        /// <summary>An item that a location with its own item and mail-data databases (here the tests' MariaDB database) no longer
        /// holds counts as deleted, as the web client deletes there itself.</summary>
        [Fact]
        public void UserQuarantine_CountsAnItemItsDatabaseLocationNoLongerHoldsAsDeleted()
        {
            string name = "quarantine area database " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string db = JObject.Parse(Call("api/tellavel/dbconnection", new JObject { ["DisplayName"] = name, ["DBType"] = (int)TC.Root.DatabaseType.MariaDb, ["Server"] = "127.0.0.1",
                ["Database"] = "backend", ["User"] = "root", ["ADOString"] = "Driver={MariaDB Unicode};Server=[ADOServer];Port=3306;Database=[ADODatabase];Uid=[ADOUser];Pwd=[ADOPwd]" }.ToString()))["ID"].ToString();
            JObject location = JObject.Parse(Call("api/tellavel/quarantine/template?quarantineType=" + (long)TC.Root.LocationType.Quarantine));
            location["DisplayName"] = location["Path"] = name;
            location["MaxAge"] = 7;
            location["ShowInUserQuarantine"] = location["ShowInOutboundQuarantine"] = true;
            location["ExternalDB_Ref"] = new JObject { ["ObjectID"] = db };
            location["MailDataDB_Ref"] = new JObject { ["ObjectID"] = db };
            Insert("QuarantineViewUser", name, location: JObject.Parse(Call("api/tellavel/quarantine", location.ToString()))["ID"].ToString(), item: "0");
            var (id, status, body) = Delete(name);
            Assert.Equal("{\"successIds\":[{\"ItemId\":\"" + id + "\"}]}", body);
            Assert.Equal(200, status);
        }

        /// <summary>The user view's "is in" condition (ISIN) on MariaDB: a row matches when one of its recipients is one of the ids asked for.</summary>
        [Fact]
        public void QuarantineViews_FindTheRowsWhoseRecipientsHoldOneOfTheIds()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8), location = Insert("QuarantineViewUser", "isin", "x@example.org;" + id + "@Example.org");
            Insert("QuarantineViewUser", "isin", id + "x@example.org");
            var db = SellenorDBDatabaseDBServices.CreateDB(new SellenorDBDatabaseDBOdbcConfigMariaDB { ConnectionString = Connection });
            TC.Root.RegisterSchema(db.SchemaSet);
            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.Recipients, "y@example.org;" + id + "@example.org", SellenorDBFilter.Compare.ISIN, false));
            Assert.Equal(location, db.CreateContext().LoadEntities<TC.QuarantineViewUser>(selector).Single().LocationKey);
        }
    }
}
