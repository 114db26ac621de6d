using System;
using System.Data.Odbc;
using System.Linq;
using System.Reflection;
using System.Net;
using Autofac;
using Microsoft.Extensions.Caching.Memory;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// DLP reports, DLP settings, user lists, user requests, password management and licences through the start's configuration.
    /// </summary>
    public class DlpAreaTests : IClassFixture<MailServerStandIn>
    {
        private const string Db = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=";
        private const string ConfigName = "DlpAreaTests";
        private static readonly string ConfigId = SeedDlpConfig();

        /// <summary>The mail server holds the DLP collect configuration; its stand-in keeps none, so the configuration the
        /// reports look up is put where the metric service keeps the last one it read. Its data rows go into the statistics tables.</summary>
        private static string SeedDlpConfig()
        {
            var container = Container();
            var context = MelvoRa.Msx.Frontend.Webclient.Remoting.RemotingContextHelper.CreateContextFromXml("<Root><Tables/></Root>");
            var database = (TC.DBConnection)context.CreateTemporaryInstanceBySchema(TC.DBConnection.ClassSchema);
            database.DisplayName = "backend";
            database.DBType = (long)TC.Root.DatabaseType.MariaDb;
            database.ADOString = Db;
            var cfg = (TC.DLPCollectConfig)context.CreateTemporaryInstanceBySchema(TC.DLPCollectConfig.ClassSchema);
            cfg.DisplayName = ConfigName;
            cfg.EnableCollectMailSize = true;
            cfg.EnableCollectAttaCount = true;
            cfg.Database = database;
            var category = (TC.FingerPrintCategory)context.CreateTemporaryInstanceBySchema(TC.FingerPrintCategory.ClassSchema);
            category.DisplayName = "Contracts";
            cfg.AttaCategoriesAdd(new MelvoRa.Gemini.SellenorDBCollection<TC.FingerPrintCategory> { category });
            container.Resolve<IMemoryCache>().Set("TELLAVEL#DlpMetricService#DlpCollectConfig#" + ConfigName, cfg, TimeSpan.FromHours(1));
            Sql("DELETE FROM DLPBaseline WHERE CollectConfigID = ?", ConfigName);
            Sql("DELETE FROM DLPCollect WHERE CollectConfigID = ?", ConfigName);
            Sql("DELETE FROM DLPLive WHERE CollectConfigID = ?", ConfigName);
            foreach (string view in new[] { "DLPBaselineAttaView", "DLPCollectAttaView", "DLPLiveAttaView" })
                Sql($"DELETE FROM {view} WHERE CollectConfigID = ?", ConfigName);
            const string baselineZeros = "AttachmentCountMax AttachmentCountMean AttachmentCountMin AttachmentCountPerDay BodySizeMax BodySizeMean BodySizeMin BodySizePerDay MailSizeMax MailSizeMean MailSizeMin MailSizePerDay RecipientCountMax RecipientCountMean RecipientCountMin RecipientCountPerDay";
            foreach (var (sender, mails) in new[] { ("anna@example.org", 4L), ("bert@example.org", 9L) })
            {
                // the collector writes every figure; the ones a test does not look at are 0
                Row("DLPBaseline", baselineZeros, "MailsPerDay, CreationDate, Sender", mails, new DateTime(2024, 3, 1), sender);
                Row("DLPCollect", "AttachmentCount AttachmentCountMax AttachmentCountMin BodySize BodySizeMax BodySizeMin MailSize MailSizeMax MailSizeMin RecipientCount RecipientCountMax RecipientCountMin",
                    "MailCount, CollectBegin, CollectEnd, Sender", mails, new DateTime(2024, 3, 4), new DateTime(2024, 3, 5), sender);
                Row("DLPLive", "CurAttachmentCount CurBodySizeSum CurMailSizeSum CurRecipientCount", "CurMailCount, Date, Sender", mails, new DateTime(2024, 3, 5, 10, 0, 0), sender);
            }
            // a later baseline of anna, then one of a sender that has none before
            foreach (var (sender, mails, day) in new[] { ("anna@example.org", 4L, 2), ("carl@example.org", 2L, 3) })
                Row("DLPBaseline", baselineZeros, "MailsPerDay, CreationDate, Sender", mails, new DateTime(2024, 3, day), sender);
            // attachments of two categories, sent by one sender on one day
            foreach (var (name, count) in new[] { ("Contracts", 2L), ("Invoices", 3L) })
            {
                Row("DLPBaselineAttaView", "CountMax CountMean CountMin SizeMax SizeMean SizeMin SizePerDay ParentEntry", "CategoryID, CountPerDay, CreationDate, Sender", name, count, new DateTime(2024, 3, 1), "bert@example.org");
                Row("DLPCollectAttaView", "CountMax CountMin Size SizeMax SizeMin ParentEntry", "CategoryID, Count, CollectBegin, CollectEnd, Sender", name, count, new DateTime(2024, 3, 4), new DateTime(2024, 3, 5), "anna@example.org");
                Row("DLPLiveAttaView", "CurSizeSum ParentEntry", "CategoryID, CurCount, Date, Sender", name, count, new DateTime(2024, 3, 5, 10, 0, 0), "anna@example.org");
            }
            return ConfigName;
        }

        /// <summary>The container of the signed-in host, with the mail-server stand-in started (remoting over http).</summary>
        internal static IContainer Container()
        {
            _ = new MailServerStandIn();
            return AreaTests.Container;
        }

        private static void Row(string table, string zeros, string columns, params object[] values) =>
            Sql($"INSERT INTO {table} ({zeros.Replace(' ', ',')}, CollectConfigID, {columns}) VALUES ({string.Join(",", zeros.Split(' ').Select(_ => "0"))}, ?{string.Concat(values.Select(_ => ", ?"))})",
                new object[] { ConfigName }.Concat(values).ToArray());

        private static void Sql(string sql, params object[] values)
        {
            using (var connection = new OdbcConnection(Db))
            using (var command = new OdbcCommand(sql, connection))
            {
                foreach (var value in values)
                    command.Parameters.AddWithValue("p" + command.Parameters.Count, value);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void DlpBaseline_RanksTheSendersByAMetric() => Assert.Contains("{\"Value\":9,\"Identifier\":\"bert@example.org\"",
            AreaTests.SignedIn($"api/tellavel/dlp/baseline/{ConfigId}/0-DLPBaseline-MailsPerDay/users", "{}"));

        [Fact]
        public void DlpCollect_RanksTheSendersOfATimeframe() => Assert.Contains("{\"Value\":9,\"Identifier\":\"bert@example.org\"",
            AreaTests.SignedIn($"api/tellavel/dlp/collect/{ConfigId}/0-DLPCollect-MailCount/topn", "{\"From\":\"2024-03-01T00:00:00Z\",\"To\":\"2024-03-31T00:00:00Z\"}"));

        [Fact]
        public void DlpLive_RanksTheSendersOfATimeframe() => Assert.Contains("{\"Value\":9,\"Identifier\":\"bert@example.org\"",
            AreaTests.SignedIn($"api/tellavel/dlp/live/{ConfigId}/0-DLPLive-CurMailCount/topn", "{\"From\":\"2024-03-01T00:00:00Z\",\"To\":\"2024-03-31T00:00:00Z\"}"));

        [Fact]
        public void DlpBaseline_KeepsTheSendersAfterARepeatedOne() => Assert.Contains("\"Identifier\":\"carl@example.org\"",
            AreaTests.SignedIn($"api/tellavel/dlp/baseline/{ConfigId}/0-DLPBaseline-MailsPerDay/users", "{}"));

        [Fact]
        public void DlpBaseline_ListsASenderWithAttachmentsOfTwoCategories() => Assert.Contains("\"Identifier\":\"bert@example.org\"",
            AreaTests.SignedIn($"api/tellavel/dlp/baseline/{ConfigId}/1-DLPBaselineAtta-CountPerDay/users", "{}"));

        [Fact]
        public void DlpCollect_KeepsTheAttachmentCategoriesOfADayApart() => Assert.Contains("\"Invoices\":[{\"Value\":3,",
            AreaTests.SignedIn($"api/tellavel/dlp/collect/{ConfigId}/1-DLPCollectAtta-Count", "{\"From\":\"2024-03-01T00:00:00Z\",\"To\":\"2024-03-31T00:00:00Z\"}"));

        [Fact]
        public void DlpLive_KeepsTheAttachmentCategoriesOfADayApart() => Assert.Contains("\"Invoices\":[{\"Value\":3,",
            AreaTests.SignedIn($"api/tellavel/dlp/live/{ConfigId}/1-DLPLiveAtta-CurCount", "{\"From\":\"2024-03-01T00:00:00Z\",\"To\":\"2024-03-31T00:00:00Z\"}"));

        [Fact]
        public void DlpCommon_NamesTheAttachmentCategoriesOfAConfiguration() => Assert.Contains("\"DisplayName\":\"Contracts\"", AreaTests.SignedIn($"api/tellavel/dlp/{ConfigId}/metrics/categories"));

        [Fact]
        public void DlpCollectConfig_DoesNotFindAnUnknownConfiguration() => Assert.Contains("Single instance of DLPCollectConfig not found",
            AreaTests.SignedIn("api/tellavel/dlp/collect/424242", status: HttpStatusCode.NotFound));

        [Fact]
        public void DlpCritBase_DoesNotFindAnUnknownCriterion() => Assert.Contains("Single instance of DLPCritBase not found",
            AreaTests.SignedIn("api/tellavel/dlp/critbase/424242", status: HttpStatusCode.NotFound));

        /// <summary>A link as the mail server writes it (type whitelist, action add), encrypted with the key the decoder shares with it.</summary>
        [Fact]
        public void UserRequests_ReadTheActionOfADecryptedLink()
        {
            var key = (byte[])typeof(MelvoRa.Msx.Frontend.Webclient.UserRequests.UserRequestDecoder).GetField("Pwd", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string request = "1&3&anna@example.org";
            new MelvoRa.Gemini.SellenorDBCryptPassword(key).Encrypt(ref request);
            Assert.Contains("Need 6 parameters for AddToUserlist request",
                AreaTests.SignedIn("api/tellavel/userrequest?ver=4&id=" + Uri.EscapeDataString(request.Replace("+", "_")), status: HttpStatusCode.BadRequest));
        }

        [Fact]
        public void PasswordManagement_RefusesABlankIdentifier() => Assert.Contains("Invalid identifier ''!",
            AreaTests.SignedIn("api/tellavel/admindata.svc/pwdmgmt/get_by_id?pwdMgrId=1&emailIdentifier=", status: HttpStatusCode.BadRequest));
    }
}
