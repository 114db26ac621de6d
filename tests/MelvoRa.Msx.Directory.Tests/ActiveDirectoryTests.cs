using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Tokens;
using Mono.Security.X509;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MelvoRa.Msx.Directory.Tests
{
    // The AD directory searches the Active Directory stand-in (stubs/ActiveDirectory) on 127.0.0.1, which serves activedirectory.ldf.
    public class ActiveDirectoryTests
    {
        internal static IAccessDirectory Directory(string server)
        {
            Environment.SetEnvironmentVariable("ACTIVE_DIRECTORY_LDIF", Path.Combine(Path.GetDirectoryName(typeof(ActiveDirectoryTests).Assembly.Location), "../../../activedirectory.ldf"));
            return (IAccessDirectory)new AD.MefDirectory().Init(new Settings { ADServers = new List<string> { server } });
        }

        [Fact]
        public void GroupMembersIncludeNestedGroups()
        {
            var members = Directory("127.0.0.1").GetUsersInGroupByIdentifier("S-1-5-21-1-2-3-1201", false, false, null).Result;
            Assert.Equal(new[] { "Ann", "Bob" }, members.Select(u => u.DisplayName).OrderBy(n => n));
        }

        // The nested group's DN holds parentheses, which the member search must escape.
        [Fact]
        public void GroupMembersIncludeNestedGroupsWithParenthesesInTheirNames()
        {
            var members = Directory("127.0.0.1").GetUsersInGroupByIdentifier("S-1-5-21-1-2-3-1203", false, false, null).Result;
            Assert.Equal(new[] { "Eve" }, members.Select(u => u.DisplayName));
        }

        [Fact]
        public void AnUnreachableServerFindsNobody() => Assert.Null(Directory("dc.elsewhere.example").GetUserByLogin("ann"));

        // An Exchange identity token (an Outlook add-in's) of Ann's mailbox counts with the key that its metadata address serves only where
        // that address is on a host of the directory: here the directory's server is named localhost, the address 127.0.0.1.
        [Fact]
        public void ExchangeIdentityTokenCountsOnlyWithTheKeyOfAHostOfTheDirectory()
        {
            using (var exchange = new ExchangeServer())
            {
                string token = exchange.IdentityToken(DateTime.UtcNow.AddHours(1));

                Assert.Equal("Ann", ((ITokenValidator)Directory("127.0.0.1")).ValidateToken(token, out _)?.User.DisplayName);
                Assert.Null(((ITokenValidator)Directory("localhost")).ValidateToken(token, out _));
            }
        }

        [Fact]
        public void AnExpiredExchangeIdentityTokenIsRefused()
        {
            using (var exchange = new ExchangeServer())
            {
                Assert.Null(((ITokenValidator)Directory("127.0.0.1")).ValidateToken(exchange.IdentityToken(DateTime.UtcNow.AddHours(-1)), out string reason));
                Assert.Contains("expired", reason);
            }
        }

        /// <summary>An Exchange server on 127.0.0.1: it serves the auth metadata of its signing key and issues identity tokens of Ann's mailbox.</summary>
        private class ExchangeServer : IDisposable
        {
            private readonly RSACryptoServiceProvider _key = new RSACryptoServiceProvider(2048);
            private readonly HttpListener _listener = new HttpListener();
            private readonly string _x5t;
            private readonly string _metadata;
            private readonly string _metadataUrl;

            public ExchangeServer()
            {
                var builder = new X509CertificateBuilder(3) { SerialNumber = Guid.NewGuid().ToByteArray(), IssuerName = "CN=exchange", SubjectName = "CN=exchange",
                    NotBefore = DateTime.UtcNow.AddDays(-1), NotAfter = DateTime.UtcNow.AddDays(1), SubjectPublicKey = _key };
                var certificate = new X509Certificate2(builder.Sign(_key));
                _x5t = Base64UrlEncoder.Encode(certificate.GetCertHash());
                string pem = "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(certificate.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n";
                _metadata = new JObject { ["keys"] = new JArray(new JObject { ["usage"] = "signing", ["keyinfo"] = new JObject { ["x5t"] = _x5t },
                    ["keyvalue"] = new JObject { ["type"] = "x509Certificate", ["value"] = pem } }) }.ToString();

                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                _metadataUrl = $"http://127.0.0.1:{port}/metadata/json/1";
                _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                _listener.Start();
                Task.Run(Serve);
            }

            public string IdentityToken(DateTime expires)
            {
                var appctx = new JObject { ["msexchuid"] = "2f7d0c55-3a1e-4b8f-9c61-5d0e7a4b1c23", ["version"] = "ExIdTok.V1", ["amurl"] = _metadataUrl };
                var payload = new JwtPayload { ["aud"] = "https://addin.t.local/", ["iss"] = "00000002-0000-0ff1-ce00-000000000000@127.0.0.1",
                    ["nbf"] = new DateTimeOffset(expires.AddHours(-8)).ToUnixTimeSeconds(), ["exp"] = new DateTimeOffset(expires).ToUnixTimeSeconds(),
                    ["appctx"] = appctx.ToString(Newtonsoft.Json.Formatting.None) };
                var header = new JwtHeader(new SigningCredentials(new RsaSecurityKey(_key), SecurityAlgorithms.RsaSha256)) { ["x5t"] = _x5t };
                return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(header, payload));
            }

            private async Task Serve()
            {
                while (_listener.IsListening)
                {
                    var context = await _listener.GetContextAsync();
                    byte[] body = Encoding.UTF8.GetBytes(_metadata);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }

            public void Dispose() => _listener.Close();
        }

        private class Settings : IDirectoryInitParametersAD
        {
            public List<string> ADServers { get; set; }
            public string ADUser => null;
            public string ADPassword => null;
            public string ADFilterUser => null;
            public string ADFilterGroup => null;
            public string ADRootUser => null;
            public string ADRootGroup => null;
            public int ADGroupSearchDepth => 10;
            public bool LdapOverSsl => false;
            public bool UseADAccountForest => false;
            public List<string> ADAccountForestServers => null;
            public string ADAccountForestUser => null;
            public string ADAccountForestPassword => null;
            public string ADAccountForestFilterUser => null;
            public string ADAccountForestFilterGroup => null;
            public string ADAccountForestRootUser => null;
            public string ADAccountForestRootGroup => null;
            public int ADAccountForestGroupSearchDepth => 0;
            public IEnumerable<string> SearchPath => new string[0];
            public string DirectoryType => "ad";
        }
    }
}
