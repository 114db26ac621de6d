/*
 * Starts one MailServer process under mono, fed with XML documents written into its data folder.
 * The tests then check that the web client's server-admin, status, live-data and configuration
 * endpoints relay what that process holds. MailServerStandIn is the class fixture: Running starts
 * the process, and Shared then places a quarantine item, makes a first signed-in call and switches
 * remoting to http. All test classes that take the fixture share that one setup. Document turns a
 * single entity into the XML those data files hold, and Call sends a request with a newly
 * encrypted session of the wanted token type.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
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
    /// The mail-server stand-in on the web client's remoting address, with a status document in its data folder:
    /// one process for all test classes, stopped when the tests end. It keeps the configuration in the single-tenant row
    /// of `backend`, installing it when missing, so it runs before the web client's first call (Running).
    /// </summary>
    public sealed class MailServerStandIn
    {
        /// <summary>
        /// The data folder lies beside the test assembly; Start writes the documents into it and
        /// looks for MailServer.exe in its parent, the assembly's folder.
        /// </summary>
        private static readonly string Data = Path.Combine(Path.GetDirectoryName(typeof(MailServerStandIn).Assembly.Location), "MailServerData");
        internal static readonly Lazy<Process> Running = new Lazy<Process>(Start);
        /// <summary>
        /// Running.Value comes first, so the process is already listening before the quarantine
        /// item is placed and the first call goes out. After that call, the protocol is changed in
        /// place on the options' CurrentValue.
        /// </summary>
        private static readonly Lazy<bool> Shared = new Lazy<bool>(() =>
        {
            _ = Running.Value;
            QuarantineItemAreaTests.PlaceItem(Data);
            // the test host reads no Web.config: the site's SSlMode=false (the stand-in answers plain http)
            _ = AreaTests.SignedIn("api/tellavel/general/timezones");
            AreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";
            return true;
        });

        /// <summary>
        /// Each fixture instance only touches Shared.Value, so the setup runs once per process
        /// however many test classes take the fixture.
        /// </summary>
        public MailServerStandIn() => _ = Shared.Value;

        private static Process Start()
        {
            Directory.CreateDirectory(Data);
            File.WriteAllText(Path.Combine(Data, "GetServerStatusData.xml"), ServerAreaTests.Document<TC.StatusServer>(s => s.DisplayName = "mx-status-area"));
            File.WriteAllText(Path.Combine(Data, "GetProcessedLatest.xml"), ServerAreaTests.Document<TC.ProcessedEmail>(m => m.Subject = "live-area-mail"));
            string exe = Path.Combine(Path.GetDirectoryName(Data), "MailServer.exe");
            // The arguments are the listen address, the data folder, the database type and
            // QuarantineItemAreaTests.Database. Output is redirected so that its first line can be
            // awaited.
            var process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" http://127.0.0.1:8091/ \"{Data}\" MariaDb \"{QuarantineItemAreaTests.Database}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Kills the process when the test host exits if it is still running; nothing else
            // stops it.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => { if (!process.HasExited) process.Kill(); };
            // Blocks until the process writes its first line, so Start returns only once the
            // server is up.
            process.StandardOutput.ReadLine(); // "listening on ..."
            return process;
        }
    }

    public class ServerAreaTests : IClassFixture<MailServerStandIn>
    {
        /// <summary>A configuration document holding one entity of type T.</summary>
        internal static string Document<T>(Action<T> fill) where T : SellenorDBEntity, new()
        {
            // Builds the entity in a fresh in-memory database with TC.Root's schema registered. It
            // then serializes the whole context, which holds only this entity, as XML.
            var db = SellenorDBDatabaseMemory.Create();
            TC.Root.RegisterSchema(db.SchemaSet);
            var ctx = db.CreateContext();
            var entity = ctx.CreateInstance<T>();
            fill(entity);
            ctx.UpdateEntity(entity);
            return SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options());
        }

        private static string Call(HttpMethod method, string path, TokenType type, string json = null, HttpStatusCode status = HttpStatusCode.OK)
        {
            // Every call encrypts a new session with a fixed auth key and the given token type. A
            // response without content yields an empty string; otherwise AreaTests.Body reads it
            // with the expected status.
            string token = AreaTests.Container.Resolve<ISessionDataEncyptor>().Encrypt(new SessionData { AuthKey = "k", Type = type });
            var response = AreaTests.Send(method, path, json, token);
            return response.Content == null ? "" : AreaTests.Body(response, status);
        }

        [Fact]
        public void ServerAdmin_DebugLogStateAndLevelSetOnTheMailServerAreReadBack()
        {
            // The state is switched on first, then level 5 is set for domain 3; both values are
            // read back from the mail server afterwards.
            Call(HttpMethod.Put, "api/tellavel/serveradmin/debuglog?state=true&server=127.0.0.1", TokenType.Master, "{}");
            Call(HttpMethod.Put, "api/tellavel/serveradmin/debuglog/domain/3/5?server=127.0.0.1", TokenType.Master, "{}");
            Assert.Equal("true", Call(HttpMethod.Get, "api/tellavel/serveradmin/debuglog?server=127.0.0.1", TokenType.Master));
            Assert.Equal("5", Call(HttpMethod.Get, "api/tellavel/serveradmin/debuglog/domain/3?server=127.0.0.1", TokenType.Master));
        }

        [Fact]
        public void ServerStatus_StatusDataIsTheMailServersStatusDocument() =>
            Assert.Contains("\"DisplayName\":\"mx-status-area\"", Call(HttpMethod.Get, "api/tellavel/serverstatus/statusdata?server=127.0.0.1", TokenType.Master));

        [Fact]
        public void LiveData_TheLatestProcessedMailsAreTheMailServersDocument() =>
            Assert.Contains("\"Subject\":\"live-area-mail\"", Call(HttpMethod.Get, "api/tellavel/livedata/processed/latest/127.0.0.1", TokenType.Single));

        /// <summary>
        /// No master configuration has this identifier, so the endpoint answers NotFound with the
        /// message checked here.
        /// </summary>
        [Fact]
        public void MasterConfig_AnUnknownIdIsNotFound() =>
            Assert.Contains("Single instance of MasterConfig not found", Call(HttpMethod.Get, "api/tellavel/tenant/masterconfig/987654321", TokenType.Master, status: HttpStatusCode.NotFound));

        [Fact]
        public void Configuration_AnUploadedServerIsDownloadedAndListedAmongTheServers()
        {
            // The uploaded configuration holds one new server, and both the download and the
            // server-admin list must show its name.
            var config = MailServerAreaTests.Configuration();
            var server = config.CreateInstance<TC.ToolServer>();
            server.Name = "srv-area-upload";
            var administrators = config.CreateInstance<TC.AddressList>(); // every server has its administrators list (serveradmin reads it)
            // The address list is stored before the server refers to it.
            config.UpdateEntity(administrators);
            server.Administrators = administrators;
            config.UpdateEntity(server);
            MailServerAreaTests.Upload(config);
            Assert.Contains("srv-area-upload", Call(HttpMethod.Get, "api/tellavel/configuration/download", TokenType.Single));
            Assert.Contains("srv-area-upload", Call(HttpMethod.Get, "api/tellavel/serveradmin/servers", TokenType.Single));
        }
    }
}
