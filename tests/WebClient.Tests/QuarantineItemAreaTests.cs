using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Autofac;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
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

        internal const string Database = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=";

        private const string Mail = "From: Sender <x@example.com>\r\nTo: anna@example.org\r\nSubject: quarantined offer\r\nMIME-Version: 1.0\r\n"
            + "Content-Type: multipart/mixed; boundary=\"b1\"\r\n\r\npreamble\r\n--b1\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nPlease open the offer.\r\n"
            + "--b1\r\nContent-Type: text/plain; name=\"offer.txt\"\r\nContent-Disposition: attachment; filename=\"offer.txt\"\r\nContent-Transfer-Encoding: base64\r\n\r\n"
            + "b2ZmZXIgY29udGVudA==\r\n--b1--\r\n";

        /// <summary>The key of the item's location, put into the configuration when the stand-in starts; it names the item's folder.</summary>
        private static string _locationKey;

        /// <summary>
        /// Adds a location, shown in the user and outbound quarantine, to the web client's configuration (the details
        /// read it) unless it is there, and puts the item into the stand-in's data folder under its key.
        /// </summary>
        internal static void PlaceItem(string dataFolder)
        {
            using var transaction = AccessAreaTests.Container.Resolve<ITransactionFactory>().CreateTransactionTC(null, true);
            transaction.Start();
            transaction.Context.LoadEntities(out SellenorDBCollection<TC.FileSystemLocation> locations);
            var location = locations.FirstOrDefault(l => l.DisplayName == "quarantine item area location");
            if (location == null)
            {
                location = transaction.Context.CreateInstance<TC.FileSystemLocation>();
                location.DisplayName = "quarantine item area location";
                location.ShowInUserQuarantine = location.ShowInOutboundQuarantine = true;
                transaction.Context.UpdateEntity(location);
                transaction.Execute();
            }
            _locationKey = location.ObjectID.ToString();
            Directory.CreateDirectory(Path.Combine(dataFolder, _locationKey));
            File.WriteAllText(Path.Combine(dataFolder, _locationKey, ItemKey), Mail);
        }

        /// <summary>Puts a row of the item into the view table; answers the row's id.</summary>
        private static long Row(string table, string subject, string item)
        {
            AccessAreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";
            using var connection = new OdbcConnection(Database);
            connection.Open();
            using var command = new OdbcCommand("INSERT INTO `" + table + "` (LocationKey, ItemKey, ServerName, Subject, Recipients, Sender, Direction, InsertDate, LastRequestDate, AttachmentCount, "
                + "AttachmentNames, ItemType, JobType, JobDisplayName, Label, LocationName, MailSender, RecipientId, ReviewStatus) VALUES (?, ?, '127.0.0.1', ?, 'anna@example.org', 'x@example.com', 1, NOW(), NOW(), 1, 'offer.txt', 1, 0, '', '', '', '', '', 0)", connection);
            command.Parameters.AddWithValue("l", _locationKey);
            command.Parameters.AddWithValue("i", item);
            command.Parameters.AddWithValue("s", subject);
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
    }
}
