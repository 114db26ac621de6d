using System;
using System.Data.Odbc;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using System.Net;
using System.Net.Http;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// The quarantine areas through the start's configuration, signed in as anna.
    /// </summary>
    public class QuarantineAreaTests
    {
        /// <summary>The body of a call under anna's signed-in session (AccessAreaTests), anna's own token.</summary>
        private static string Call(string path, string json = null, HttpStatusCode status = HttpStatusCode.OK) => AreaTests.Body(AccessAreaTests.Send(
            json == null ? HttpMethod.Get : HttpMethod.Post, path, json, AccessAreaTests.Token()), status);

        private const string Connection = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=";

        /// <summary>Puts a row into a quarantine view table of the web client's MariaDB database; answers its location key.</summary>
        private static string Insert(string table, string subject, string recipients = "anna@example.org")
        {
            string location = Guid.NewGuid().ToString("N").Substring(0, 20);
            using var connection = new OdbcConnection(Connection);
            connection.Open();
            using var command = new OdbcCommand("INSERT INTO `" + table + "` (LocationKey, ItemKey, ServerName, Subject, Recipients, Sender, Direction, InsertDate, LastRequestDate, AttachmentCount, "
                + "AttachmentNames, ItemType, JobType, JobDisplayName, Label, LocationName, MailSender, RecipientId, ReviewStatus) VALUES (?, 'i1', 'mx1', ?, ?, 'x@example.com', 1, NOW(), NOW(), 0, '', 1, 0, '', '', '', '', '', 0)", connection);
            command.Parameters.AddWithValue("l", location);
            command.Parameters.AddWithValue("s", subject);
            command.Parameters.AddWithValue("r", recipients);
            command.ExecuteNonQuery();
            return location;
        }

        [Fact]
        public void QuarantineMonitor_ListsTheAvailableQuarantines() => Assert.Equal("[]", Call("api/tellavel/monitor/quarantines/available"));

        [Fact]
        public void TenantQuarantine_ListsTheAvailableQuarantines() => Assert.Equal("[]", Call("api/tellavel/admindata.svc/quarantine/available"));

        [Fact]
        public void DelegatedQuarantine_ListsTheDelegations() => Assert.Contains("\"_SchemaName\":\"DirectoryUser4UserDelegation\"", Call("api/tellavel/userdata.svc/delegated/users"));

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
