/*
 * Drives routes whose work the MailServerStandIn fixture does, moving configuration in both
 * directions. Configuration downloads the configuration and parses it into a context, a test adds
 * entities, and Upload serializes it back inside a lock and unlock pair. Call signs requests with
 * a token built from SessionData of the requested type. The signed-in helper uses a directory
 * user's session and forces the remoting protocol to http first. The tests then check trailer
 * previews, password entries per recipient and quarantine status against what was uploaded.
 */
using System;
using System.Linq;
using System.Net;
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
    /// <summary>Areas whose work the mail server does (the stand-in on the remoting address).</summary>
    public class MailServerAreaTests : IClassFixture<MailServerStandIn>
    {
        private static string Call(HttpMethod method, string path, TokenType type, string json = null, HttpStatusCode status = HttpStatusCode.OK)
        {
            // The token is SessionData with a fixed AuthKey and the given type, encrypted by the
            // container's encryptor, so each call chooses its role through type alone.
            string token = AreaTests.Container.Resolve<ISessionDataEncyptor>().Encrypt(new SessionData { AuthKey = "k", Type = type });
            var response = AreaTests.Send(method, path, json, token);
            // An answer without content gives an empty string, and its status is then not checked;
            // otherwise Body checks the status against status.
            return response.Content == null ? "" : AreaTests.Body(response, status);
        }

        /// <summary>Puts a configuration on the mail server, as the configuration area uploads it.</summary>
        internal static void Upload(SellenorDBContext ctx)
        {
            // IgnoreNonPersistant = false also writes the non-persistent members, matching the
            // options that Configuration reads with.
            string config = SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options { IgnoreNonPersistant = false });
            // The upload sits between lock and unlock, in that order, and each of the three calls
            // must answer OK unless it has no content.
            Call(HttpMethod.Post, "api/tellavel/configuration/lock", TokenType.Single);
            // The serialized XML travels as UTF-8 bytes in Base64 inside the Data member.
            Call(HttpMethod.Put, "api/tellavel/configuration/upload", TokenType.Single, "{\"Data\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes(config)) + "\"}");
            Call(HttpMethod.Post, "api/tellavel/configuration/unlock", TokenType.Single);
        }

        /// <summary>A call signed in as anna (a directory user with a mail address), through the remoting the fixture set up.</summary>
        private static string SignedInAsAnna(HttpMethod method, string path, string json = null)
        {
            string token = AccessAreaTests.Token();
            // The protocol is set after the token is taken and before the request goes out, so the
            // call reaches the fixture over http.
            AccessAreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";
            var response = AccessAreaTests.Send(method, path, json, token);
            return response.Content == null ? "" : AreaTests.Body(response, HttpStatusCode.OK);
        }

        /// <summary>The mail server's configuration, as the configuration area downloads it (with its runtime members, the jobs' JobType).</summary>
        internal static SellenorDBContext Configuration() => MelvoRa.Msx.ConfigData.ConfigServices.LoadCtxFromString(
            Call(HttpMethod.Get, "api/tellavel/configuration/download", TokenType.Single), new SellenorDBDatabaseXML.Options { IgnoreNonPersistant = false });

        [Fact]
        public void TrailerPreview_TheMailServersTrailerJobAddsItsDocumentToTheMail()
        {
            var ctx = Configuration();
            var doc = ctx.CreateInstance<TC.TrailerDocument>();
            doc.Active = true;
            doc.DisplayName = "area footer";
            doc.BodyText = "\n-- sent by the area";
            ctx.UpdateEntity(doc);
            var job = ctx.CreateInstance<TC.JobTrailer>();
            job.Active = true;
            job.DisplayName = "area trailer job";
            job.Chain = ctx.LoadEntities<TC.ChainTransport>(false).First(); // a job stands in a chain, as one the job area makes
            ctx.UpdateEntity(job);
            job.Footers = new SellenorDBCollection<TC.TrailerDocument> { doc };
            Upload(ctx);
            string preview = SignedInAsAnna(HttpMethod.Post, "api/tellavel/trailerpreview", "{\"Recipient\":\"bert@example.org\",\"Subject\":\"Hello\",\"TextData\":\"Hi Bert\"}");
            // The preview comes back as JSON, where the newline is escaped, hence the literal
            // backslash-n in the expected text.
            Assert.Contains("\\n-- sent by the area", preview); // beside the trailers of other active trailer jobs
            Assert.Contains("area trailer job", preview);
        }
    
        [Fact]
        public void PasswordManagement_AnEntrySetForARecipientIsListedBack()
        {
            // The manager starts from the template route's answer, so members not set below keep
            // the template's values; only the name, path and notification reference change.
            var manager = Newtonsoft.Json.Linq.JObject.Parse(SignedInAsAnna(HttpMethod.Get, "api/tellavel/passwordmanager/template"));
            string name = "mail server area manager " + Guid.NewGuid();
            manager["DisplayName"] = name;
            manager["Path"] = "pwdmgmt-area";
            // The notification template is created first, and the ID it returns becomes the
            // manager's PasswordNotificationTpl_Ref.
            manager["PasswordNotificationTpl_Ref"] = new Newtonsoft.Json.Linq.JObject { ["ObjectID"] = Newtonsoft.Json.Linq.JObject.Parse(SignedInAsAnna(HttpMethod.Post, "api/tellavel/notificationtpl", "{\"DisplayName\":\"" + name + "\"}"))["ID"] };
            string id = Newtonsoft.Json.Linq.JObject.Parse(SignedInAsAnna(HttpMethod.Post, "api/tellavel/passwordmanager", manager.ToString()))["ID"].ToString();
            // The entry is stored under the new manager's ID for a single recipient address.
            SignedInAsAnna(HttpMethod.Post, "api/tellavel/admindata.svc/pwdmgmt/set_for_recipient", "{\"PwdMgrId\":\"" + id + "\",\"Recipient\":\"carla@partner.example\",\"Password\":\"Area!Secret1\"}");
            string list = SignedInAsAnna(HttpMethod.Post, "api/tellavel/admindata.svc/pwdmgmt/list_for_recipient", "{\"PwdMgrId\":\"" + id + "\"}");
            Assert.Contains("carla@partner.example", list);
            // The same entry must not appear in the domain listing, so the recipient listing and
            // the domain listing are checked apart.
            Assert.DoesNotContain("carla@partner.example", SignedInAsAnna(HttpMethod.Post, "api/tellavel/admindata.svc/pwdmgmt/list_for_recipient_domain", "{\"PwdMgrId\":\"" + id + "\"}"));
        }

        /// <summary>The quarantine status data lists the mail server's locations but no dynamic one (its backlog call fails).</summary>
        [Fact]
        public void QuarantineStatusData_ListsTheLocationsButNoDynamicOne()
        {
            var ctx = Configuration();
            var location = ctx.CreateInstance<TC.FileSystemLocation>();
            location.DisplayName = "status area dynamic " + Guid.NewGuid();
            location.LocType = (long)TC.Root.LocationType.Dynamic;
            ctx.UpdateEntity(location);
            Upload(ctx);
            string body = SignedInAsAnna(HttpMethod.Get, "api/tellavel/status.svc/quarantinesdata");
            // The badmail location is not added by this test, so its presence shows the listing
            // works while the new dynamic one stays absent.
            Assert.Contains("\"DisplayName\":\"Badmail location\"", body);
            Assert.DoesNotContain(location.DisplayName, body);
        }
    }
}
