using System;
using System.IO;
using System.Net;
using System.Net.Http;
using MelvoRa.Gemini;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// What a new installation answers with nothing set up by hand, signed in as anna: the configuration the mail server
    /// installs (the tenant template, App_Data/tenantconfig.xml) and the mail server's quarantined mails.
    /// </summary>
    public class FreshStartAreaTests
    {
        private static string Call(string path) => AreaTests.Body(AccessAreaTests.Send(HttpMethod.Get, path, null, AccessAreaTests.Token()), HttpStatusCode.OK);

        /// <summary>
        /// The installed tool domain's databases and its collectors (the template's, IDs -1 to -3) are a connection to the configuration
        /// database the mail server is told, so the processing logs answer from it. (Other tests give the domain a connection of their own to it.)
        /// </summary>
        [Fact]
        public void InstalledConfiguration_NamesTheConfigurationDatabaseOfTheMailServer()
        {
            SellenorDBContext config = MailServerAreaTests.Configuration();
            config.LoadEntities(out SellenorDBCollection<TC.DBConnection> connections);
            Assert.Contains(connections, c => c.ADOString == QuarantineItemAreaTests.Database);
            config.LoadEntities(out SellenorDBCollection<TC.CollectorInfoBase> collectors);
            foreach (long id in new[] { -1L, -2L, -3L })
                Assert.Contains(collectors, c => c.ObjectID == id && c.Database != null);
            Assert.Contains("\"_SchemaName\":\"ProcessingLog\"", Call("api/tellavel/processinglogs?Sender=fresh-start@example.org"));
        }

        /// <summary>The admin view lists no attachment of a quarantined mail that has none (the mail server holds it in a new location).</summary>
        [Fact]
        public void AdminQuarantine_ListsNoAttachmentOfAMailWithoutAttachments()
        {
            string location = QuarantineAreaTests.UploadLocation(), item = "plain-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string folder = Path.Combine(Path.GetDirectoryName(typeof(MailServerStandIn).Assembly.Location), "MailServerData", location);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, item), "From: x@example.com\r\nTo: anna@example.org\r\nSubject: plain\r\n\r\nNo attachment.\r\n");
            long id = StatisticsAreaTests.Insert("INSERT INTO QuarantineViewAdmin (LocationKey, ItemKey, ServerName, Subject, Recipients, Sender, Direction, InsertDate, LastRequestDate, "
                + "AttachmentCount, AttachmentNames, ItemType, JobType, JobDisplayName, Label, LocationName, MailSender, RecipientId, ReviewStatus) "
                + "VALUES (?, ?, '127.0.0.1', 'plain', 'anna@example.org', 'x@example.com', 1, NOW(), NOW(), 0, '', 1, 0, '', '', '', '', '', 0)", location, item);
            Assert.Equal("{\"Attachments\":[]}", Call("api/tellavel/admindata.svc/quarantine/attachmentlist?itemid=" + id));
        }
    }
}
