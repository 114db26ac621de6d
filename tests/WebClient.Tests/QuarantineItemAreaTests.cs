using System;
using System.Data.Odbc;
using System.IO;
using System.Net.Http;
using System.Text;
using Autofac;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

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

        private const string Mail = "From: Sender <x@example.com>\r\nTo: anna@example.org\r\nSubject: quarantined offer\r\nMIME-Version: 1.0\r\n"
            + "Content-Type: multipart/mixed; boundary=\"b1\"\r\n\r\npreamble\r\n--b1\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nPlease open the offer.\r\n"
            + "--b1\r\nContent-Type: text/plain; name=\"offer.txt\"\r\nContent-Disposition: attachment; filename=\"offer.txt\"\r\nContent-Transfer-Encoding: base64\r\n\r\n"
            + "b2ZmZXIgY29udGVudA==\r\n--b1--\r\n";

        /// <summary>A configuration holding one location, made when the stand-in starts; its key names the item's folder.</summary>
        private static string _configuration, _locationKey;

        /// <summary>Puts the item into the stand-in's data folder, under the key of the configuration's location.</summary>
        internal static void PlaceItem(string dataFolder)
        {
            var db = SellenorDBDatabaseMemory.Create();
            TC.Root.RegisterSchema(db.SchemaSet);
            var ctx = db.CreateContext();
            var location = ctx.CreateInstance<TC.FileSystemLocation>();
            location.DisplayName = "quarantine item area location";
            location.ShowInUserQuarantine = location.ShowInOutboundQuarantine = true;
            ctx.UpdateEntity(location);
            _configuration = Convert.ToBase64String(Encoding.UTF8.GetBytes(SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options())));
            _locationKey = location.ObjectID.ToString();
            Directory.CreateDirectory(Path.Combine(dataFolder, _locationKey));
            File.WriteAllText(Path.Combine(dataFolder, _locationKey, ItemKey), Mail);
        }

        /// <summary>Uploads the configuration and puts a row of the item into the view table; answers the row's id.</summary>
        private static long Row(string table, string subject)
        {
            string token = AreaTests.Container.Resolve<ISessionDataEncyptor>().Encrypt(new SessionData { AuthKey = "k", Type = TokenType.Single });
            AreaTests.Send(HttpMethod.Post, "api/tellavel/configuration/lock", null, token);
            AreaTests.Send(HttpMethod.Put, "api/tellavel/configuration/upload", "{\"Data\":\"" + _configuration + "\"}", token);
            AreaTests.Send(HttpMethod.Post, "api/tellavel/configuration/unlock", null, token);
            AccessAreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";
            using var connection = new OdbcConnection("Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=");
            connection.Open();
            using var command = new OdbcCommand("INSERT INTO `" + table + "` (LocationKey, ItemKey, ServerName, Subject, Recipients, Sender, Direction, InsertDate, LastRequestDate, AttachmentCount, "
                + "AttachmentNames, ItemType, JobType, JobDisplayName, Label, LocationName, MailSender, RecipientId, ReviewStatus) VALUES (?, ?, '127.0.0.1', ?, 'anna@example.org', 'x@example.com', 1, NOW(), NOW(), 1, 'offer.txt', 1, 0, '', '', '', '', '', 0)", connection);
            command.Parameters.AddWithValue("l", _locationKey);
            command.Parameters.AddWithValue("i", ItemKey);
            command.Parameters.AddWithValue("s", subject);
            command.ExecuteNonQuery();
            using var id = new OdbcCommand("SELECT LAST_INSERT_ID()", connection);
            return Convert.ToInt64(id.ExecuteScalar());
        }

        private static string Call(string view, string table, string path)
        {
            string token = AccessAreaTests.Token(), item = Row(table, "quarantined offer " + Guid.NewGuid().ToString("N").Substring(0, 8)).ToString();
            return AreaTests.Body(AccessAreaTests.Send(HttpMethod.Get, "api/tellavel/" + view + ".svc/quarantine/" + path + (path.Contains("?") ? "&" : "?") + "itemid=" + item, null, token), System.Net.HttpStatusCode.OK);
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
    }
}
