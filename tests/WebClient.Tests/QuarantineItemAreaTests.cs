using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;
using Autofac;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.UserRequests;
using Microsoft.Extensions.Options;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// The contents of a quarantined item in the admin, user and reviewer views, signed in as anna: the mail server
    /// stand-in holds the item (placed in its data folder before it starts, MailServerStandIn), a view table a row of it.
    /// </summary>
    public class QuarantineItemAreaTests : IClassFixture<MailServerStandIn>
    {
        static QuarantineItemAreaTests() => StatisticsAreaTests.BridgeheadDomain();

        private const string ItemKey = "quarantined-item-1";

        /// <summary>Numeric item keys (a user request's link carries a number), of the outbound item and the reviewed item.</summary>
        private const string OutboundItemKey = "4533", ReviewedItemKey = "4549";

        internal const string Database = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=";

        private const string Mail = "From: Sender <x@example.com>\r\nTo: anna@example.org\r\nSubject: quarantined offer\r\nMIME-Version: 1.0\r\n"
            + "Content-Type: multipart/mixed; boundary=\"b1\"\r\n\r\npreamble\r\n--b1\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nPlease open the offer.\r\n"
            + "--b1\r\nContent-Type: text/plain; name=\"offer.txt\"\r\nContent-Disposition: attachment; filename=\"offer.txt\"\r\nContent-Transfer-Encoding: base64\r\n\r\n"
            + "b2ZmZXIgY29udGVudA==\r\n--b1--\r\n";

        /// <summary>The keys of the items' locations (and of the reviewed item's review location), put into the configuration
        /// when the stand-in starts; they name the items' folders.</summary>
        private static string _locationKey, _reviewLocationKey;

        /// <summary>
        /// Adds a location and a review location, shown in the user and outbound quarantine, to the web client's configuration
        /// (the details read it) unless they are there, and puts the items into the stand-in's data folder under their keys.
        /// </summary>
        internal static void PlaceItem(string dataFolder)
        {
            _locationKey = PlaceItems(dataFolder, "quarantine item area location", 0, ItemKey, OutboundItemKey);
            _reviewLocationKey = PlaceItems(dataFolder, "quarantine item area review location", (long)TC.Root.LocationType.Review, ReviewedItemKey);
        }

        /// <summary>Adds the location of that name and type unless it is there and puts the items into its folder; answers its key.</summary>
        private static string PlaceItems(string dataFolder, string name, long type, params string[] items)
        {
            using var transaction = AccessAreaTests.Container.Resolve<ITransactionFactory>().CreateTransactionTC(null, true);
            transaction.Start();
            transaction.Context.LoadEntities(out SellenorDBCollection<TC.FileSystemLocation> locations);
            var location = locations.FirstOrDefault(l => l.DisplayName == name);
            if (location == null)
            {
                location = transaction.Context.CreateInstance<TC.FileSystemLocation>();
                location.DisplayName = name;
                location.LocType = type;
                location.ShowInUserQuarantine = location.ShowInOutboundQuarantine = true;
                transaction.Context.UpdateEntity(location);
                if (type == (long)TC.Root.LocationType.Review) // a review location has its options
                    transaction.Context.UpdateEntity(location.ReviewOptions = transaction.Context.CreateInstance<TC.ReviewOptions>());
                transaction.Execute();
            }
            Directory.CreateDirectory(Path.Combine(dataFolder, location.ObjectID.ToString()));
            foreach (string item in items)
                File.WriteAllText(Path.Combine(dataFolder, location.ObjectID.ToString(), item), Mail);
            return location.ObjectID.ToString();
        }

        /// <summary>Puts a row of the item (inbound to anna, or outbound from her) into the view table; answers the row's id.</summary>
        private static long Row(string table, string subject, string item, string location = null, bool outbound = false)
        {
            AccessAreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";
            using var connection = new OdbcConnection(Database);
            connection.Open();
            using var command = new OdbcCommand("INSERT INTO `" + table + "` (LocationKey, ItemKey, ServerName, Subject, Recipients, Sender, Direction, InsertDate, LastRequestDate, AttachmentCount, "
                + "AttachmentNames, ItemType, JobType, JobDisplayName, Label, LocationName, MailSender, RecipientId, ReviewStatus) VALUES (?, ?, '127.0.0.1', ?, ?, ?, ?, NOW(), NOW(), 1, 'offer.txt', 1, 0, '', '', '', '', '', 0)", connection);
            command.Parameters.AddWithValue("l", location ?? _locationKey);
            command.Parameters.AddWithValue("i", item);
            command.Parameters.AddWithValue("s", subject);
            command.Parameters.AddWithValue("r", outbound ? "x@example.com" : "anna@example.org");
            command.Parameters.AddWithValue("f", outbound ? "anna@example.org" : "x@example.com");
            command.Parameters.AddWithValue("d", outbound ? 2 : 1); // QuarantineViewDirection
            command.ExecuteNonQuery();
            using var lastIdQuery = new OdbcCommand("SELECT LAST_INSERT_ID()", connection);
            return Convert.ToInt64(lastIdQuery.ExecuteScalar());
        }

        internal static HttpResponseMessage Send(string view, string table, string path, string itemKey = ItemKey)
        {
            string token = AccessAreaTests.Token(), item = Row(table, "quarantined offer " + Guid.NewGuid().ToString("N").Substring(0, 8), itemKey).ToString();
            return AccessAreaTests.Send(HttpMethod.Get, "api/tellavel/" + view + ".svc/quarantine/" + path + (path.Contains("?") ? "&" : "?") + "itemid=" + item, null, token);
        }

        private static string Call(string view, string table, string path) => AreaTests.Body(Send(view, table, path), System.Net.HttpStatusCode.OK);

        /// <summary>Sends the user request of that link text, encrypted as the mail server writes it, as anna.</summary>
        private static HttpResponseMessage UserRequest(string request, string token)
        {
            var key = (byte[])typeof(UserRequestDecoder).GetField("Pwd", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            new SellenorDBCryptPassword(key).Encrypt(ref request);
            return AccessAreaTests.Send(HttpMethod.Get, "api/tellavel/userrequest?ver=4&id=" + Uri.EscapeDataString(request.Replace("+", "_")), null, token);
        }

        /// <summary>Each view's details of the item are read from the mail the mail server holds: sender, recipients, subject and body.</summary>
        [Theory]
        [InlineData("admindata", "QuarantineViewAdmin")]
        [InlineData("userdata", "QuarantineViewUser")]
        [InlineData("reviewerdata", "QuarantineViewReview")]
        public void QuarantineViews_ShowTheDetailsOfTheQuarantinedMail(string view, string table)
        {
            string body = Call(view, table, "details");
            Assert.Contains("\"Subject\":\"quarantined offer\"", body);
            Assert.Contains("\"Body\":\"Please open the offer.\"", body);
            Assert.Contains("\"Recipients\":[\"anna@example.org\"]", body);
        }

        /// <summary>Each view lists the mail's attachments, and the listed id answers the attachment's content.</summary>
        [Theory]
        [InlineData("admindata", "QuarantineViewAdmin")]
        [InlineData("userdata", "QuarantineViewUser")]
        [InlineData("reviewerdata", "QuarantineViewReview")]
        public void QuarantineViews_ListAndAnswerTheAttachmentsOfTheQuarantinedMail(string view, string table)
        {
            Assert.Contains("{\"Id\":\"1\",\"Name\":\"offer.txt\"}", Call(view, table, "attachmentlist"));
            Assert.Equal("offer content", Call(view, table, "attachment?attachmentid=1&attachmentname=offer.txt"));
        }

        /// <summary>The admin view's mail download is a zip of the stored mail (mail.eml) and its details (mail.info).</summary>
        [Fact]
        public void AdminQuarantine_MailDataIsAZipOfTheMailAndItsDetails()
        {
            var response = Send("admindata", "QuarantineViewAdmin", "maildata");
            string zip = Encoding.GetEncoding("ISO-8859-1").GetString(response.Content.ReadAsByteArrayAsync().Result);
            Assert.Equal(System.Net.HttpStatusCode.OK, response.StatusCode);
            Assert.StartsWith("PK", zip);
            Assert.Contains("mail.eml", zip);
            Assert.Contains("mail.info", zip);
        }

        /// <summary>A delete link (the user may delete outbound items) for an outbound item of the user quarantine deletes it from the mail server.</summary>
        [Fact]
        public void UserRequest_DeletesAnOutboundItemOfTheUserQuarantine()
        {
            string token = AccessAreaTests.Token(), details = "api/tellavel/userdata.svc/quarantine/details?itemid=" + Row("QuarantineViewUser", "outbound offer", OutboundItemKey, outbound: true);
            Assert.Equal(System.Net.HttpStatusCode.OK, AccessAreaTests.Send(HttpMethod.Get, details, null, token).StatusCode);
            // the web host's response, whose status the user quarantine's delete sets
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", AppDomain.CurrentDomain.BaseDirectory, "", "", TextWriter.Null));
            try { AreaTests.Body(UserRequest($"0&2&0&127.0.0.1&0&{OutboundItemKey}&{_locationKey}&anna@example.org&", token), System.Net.HttpStatusCode.OK); }
            finally { HttpContext.Current = null; }
            Assert.Equal(System.Net.HttpStatusCode.NotFound, AccessAreaTests.Send(HttpMethod.Get, details, null, token).StatusCode);
        }

        /// <summary>A move-to-mailbox link for an item of a reviewer quarantine, released at once, releases it to the mailbox
        /// (its change log entry names no injection target, which a plain release does).</summary>
        [Fact]
        public void UserRequest_MovesAReviewedItemToTheMailbox()
        {
            string token = AccessAreaTests.Token();
            Row("QuarantineViewReview", "reviewed offer", ReviewedItemKey, _reviewLocationKey);
            AreaTests.Body(UserRequest($"0&12&0&127.0.0.1&false&{ReviewedItemKey}&{_reviewLocationKey}", token), System.Net.HttpStatusCode.OK);
            using var connection = new OdbcConnection(Database);
            connection.Open();
            using var command = new OdbcCommand("SELECT ChangedObjectData FROM ChangeLog WHERE GeminiIdentifier = ? ORDER BY ID DESC LIMIT 1", connection);
            command.Parameters.AddWithValue("g", "Quarantine-Review-" + _reviewLocationKey);
            Assert.DoesNotContain("\"Target\":", Assert.IsType<string>(command.ExecuteScalar()));
        }
    }
}
