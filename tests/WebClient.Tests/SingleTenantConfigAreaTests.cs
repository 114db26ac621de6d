/*
 * Sends requests, signed in through AccessAreaTests.Token, against the single-tenant configuration
 * installed by the mail server process. It checks templates, jobs, trailer policies, server-admin
 * reads and the empty answers for mail-server documents that are missing. Anna carries most
 * requests: it sets remoting to http, prefixes api/tellavel/ and reads the body against an
 * expected status; Get is its GET form. Because the class takes MailServerStandIn as its fixture,
 * the process and its configuration exist before the first test runs.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.Extensions.Options;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Autofac;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// The single-tenant configuration the mail server installs (the stand-in's ConfigData row, made from the installed
    /// configuration), used signed in as anna: system chains, template jobs, special address lists, crypt, key-manager and
    /// database templates, the tool domain and server; and the stand-in's answers where its data folder holds nothing.
    /// </summary>
    public class SingleTenantConfigAreaTests : IClassFixture<MailServerStandIn>
    {
        private static string Anna(HttpMethod method, string path, string json = null, HttpStatusCode status = HttpStatusCode.OK)
        {
            // Set before every request on the container AccessAreaTests sends through, so calls
            // relayed to the mail server use plain http.
            AccessAreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";
            return AreaTests.Body(AccessAreaTests.Send(method, "api/tellavel/" + path, json, AccessAreaTests.Token()), status);
        }

        private static string Get(string path) => Anna(HttpMethod.Get, path);

        [Fact]
        public void Jobs_ListTheTransportChain()
        {
            string chains = Get("job/chains"); // the config chain (-8) holds the templates and is not listed
            Assert.Contains("{\"ObjectID\":-2,\"DisplayName\":\"ChainTransport\"}", chains);
        }

        [Fact]
        public void Jobs_AreCreatedFromTheTemplateOfTheirSchema()
        {
            // The schema's template is fetched, given a unique name and a MaxSize, posted back
            // under the same schema name, and then read back by the ID the post returns.
            JObject job = JObject.Parse(Get("job/template/JobWDMailSize"));
            job["DisplayName"] = "Single mail size " + Guid.NewGuid();
            job["MaxSize"] = 2048;
            JObject created = JObject.Parse(Anna(HttpMethod.Post, "job?schemaname=JobWDMailSize", job.ToString()));
            Assert.Contains(job["DisplayName"].ToString(), Get("job/" + created["ID"]));
        }

        [Fact]
        public void TrailerPolicies_AreCreatedFromTheTemplateAndAddTheirDocumentInThePreview()
        {
            string footer = "-- single trailer " + Guid.NewGuid();
            // The trailer document is created first because the policy's Footers refer to it by
            // schema name and ID.
            string document = JObject.Parse(Anna(HttpMethod.Post, "trailer/document", new JObject { ["DisplayName"] = footer, ["BodyText"] = footer, ["Active"] = true }.ToString()))["ID"].ToString();
            JObject policy = JObject.Parse(Get("trailer/policy/template"));
            policy["DisplayName"] = "Single trailer " + Guid.NewGuid();
            policy["Active"] = true;
            policy["Footers"] = JArray.Parse("[{\"_SchemaName\":\"TrailerDocument\",\"ID\":" + document + "}]");
            Anna(HttpMethod.Post, "trailer/policy", policy.ToString());
            // The preview of a message must contain the footer text from the document of the
            // active policy.
            Assert.Contains(footer, Anna(HttpMethod.Post, "trailerpreview", "{\"Recipient\":\"bert@example.org\",\"Subject\":\"Hello\",\"TextData\":\"Hi Bert\"}"));
        }

        [Fact]
        public void ClerkBasic_LiveProcessingIsSwitchedOnWithTheClerkActionJobOfItsTemplatesType()
        {
            Assert.Contains("\"LiveProcessing\":true", Anna(HttpMethod.Put, "clerk/basic", "{\"LiveProcessing\":true,\"CollectRetroactive\":false,\"RetroactiveDays\":30}"));
            // Distinct folds all JobClerkAction jobs into their types. The result must be exactly
            // the template's one type, so a job of another type, or no such job at all, fails the
            // test.
            long type = (long)JObject.Parse(Get("job/template/JobClerkAction"))["JobType"];
            Assert.Equal(new[] { type }, JObject.Parse(Get("job"))["Entities"].Where(j => (string)j["_SchemaName"] == "JobClerkAction").Select(j => (long)j["JobType"]).Distinct());
        }

        [Fact]
        public void ActionTemplates_NotifyTheMailRecipientsThroughTheirSpecialAddressList() =>
            Assert.Contains("\"DisplayName\":\"MailRecipients\"", Get("job/action/template?schemanameAndParam=ActionNotification:MailRecipients"));

        [Fact]
        public void CryptEngines_GiveTheSmimeAndSynchronizedPgpTemplates()
        {
            Assert.Contains("\"_SchemaName\":\"EPSMIME\"", Get("cryptengines/template/smime"));
            Assert.Contains("\"Synchronized\":true", Get("cryptengines/template/syncedpgp"));
        }

        /// <summary>
        /// This path lies under api/gbs rather than api/tellavel, so it goes through
        /// AccessAreaTests.Send directly instead of Anna.
        /// </summary>
        [Fact]
        public void KeyManager_GivesATemplateWithThePgpKeyRing() => Assert.Contains("\"KeyRing\":{", AreaTests.Body(AccessAreaTests.Send(HttpMethod.Get, "api/gbs/keymanager/template", null, AccessAreaTests.Token()), HttpStatusCode.OK));

        [Fact]
        public void DatabaseConnections_GiveThePostgreSqlAndSqlServerTemplates()
        {
            Assert.Contains("\"DisplayName\":\"PostgreSql\"", Get("dbconnection/template/postgresql"));
            Assert.Contains("\"DisplayName\":\"MsSqlServerOle\"", Get("dbconnection/template/mssqlole"));
        }

        [Fact]
        public void ServerAdmin_ReadsTheAdministratorsAndInternalDomainsOfTheToolDomainAndServer()
        {
            // Only the server administrators are checked for content; the global list and the
            // internal domains only need to answer with OK.
            Assert.Contains("127.0.0.1", Get("serveradmin/administrators/server"));
            Get("serveradmin/administrators/global");
            Get("serveradmin/internaldomains");
        }

        [Fact]
        public void MailServerDocuments_AreEmptyWhereTheDataFolderHoldsNone()
        {
            Get("status.svc/quarantines");
            Get("serverstatus/status?server=127.0.0.1");
            // The biggest-mails document is not in the data folder, so that list comes back empty;
            // the two calls above only need an OK answer.
            Assert.Equal("[]", Get("livedata/processed/biggest/127.0.0.1"));
        }

        [Fact]
        public void QuarantineItems_TheAttachmentOfAnUnknownItemIsNotFound() => Assert.Equal(HttpStatusCode.NotFound,
            QuarantineItemAreaTests.Send("admindata", "QuarantineViewAdmin", "attachment?attachmentid=1&attachmentname=offer.txt", "unknown-item").StatusCode);
    }
}
