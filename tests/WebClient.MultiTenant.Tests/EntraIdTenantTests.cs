using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Autofac;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Newtonsoft.Json.Linq;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

namespace WebClient.Tests
{
    /// <summary>
    /// An Entra ID tenant at the Azure stand-in (stubs/AzureDirectory), reached through the process proxy as ./build.sh web gives it:
    /// the tenant manager tries its directory connection, and its user erik signs in with the stand-in's ID token (auth.svc/authorizebyclaim).
    /// </summary>
    public class EntraIdTenantTests : IClassFixture<EntraIdTenantTests.StandIn>
    {
        public class StandIn : IDisposable
        {
            private readonly AzureDirectory.AzureDirectoryServer _server = new AzureDirectory.AzureDirectoryServer();

            public StandIn()
            {
                // the Azure directory where MEF looks for it, beside the AD directory (as in the site's bin/)
                string bin = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
                Directory.CreateDirectory(Path.Combine(bin, "bin"));
                // Overwriting lets the copy succeed when the file is already there.
                File.Copy(Path.Combine(bin, "MelvoRa.Msx.Directory.Azure.dll"), Path.Combine(bin, "bin", "MelvoRa.Msx.Directory.Azure.dll"), true);
                _server.Attach();
                _server.AddApp("app-id", "app-secret");
                _server.AddUser("e1", "erik@entra.example.org", "Erik Entra", "erik@entra.example.org", "Secure123!");
            }

            public void Dispose()
            {
                _server.Dispose();
                Environment.SetEnvironmentVariable("https_proxy", null);
            }
        }

        /// <summary>
        /// Starts from the server's Azure directory template. Only the client ID varies, so a test
        /// can compare a known app with an unknown one.
        /// </summary>
        private static JObject AzureConnection(string master, string clientId)
        {
            JObject directory = JObject.Parse(MultiTenantAreaTests.Call(HttpMethod.Get, "api/tellavel/tenant/tenant/template/dir/azure", master));
            directory["DisplayName"] = "Entra ID";
            directory["TenantId"] = "tenant-1";
            directory["ClientId"] = clientId;
            directory["ClientSecretKey"] = "app-secret";
            return directory;
        }

        [Fact]
        public void Tenants_TestAnEntraIdConnectionBeforeItIsStored()
        {
            string master = MultiTenantAreaTests.Token();
            // An unknown app must give anything but 204. The registered app gives 204 No Content.
            Assert.NotEqual(HttpStatusCode.NoContent, MultiTenantAreaTests.Status(HttpMethod.Post, "api/tellavel/tenant/tenant/test/dir/azure", master, AzureConnection(master, "no-such-app").ToString()));
            Assert.Equal(HttpStatusCode.NoContent, MultiTenantAreaTests.Status(HttpMethod.Post, "api/tellavel/tenant/tenant/test/dir/azure", master, AzureConnection(master, "app-id").ToString()));
        }

        /// <summary>The tenant (a database of its own, made as for dora's tenant) is provisioned with erik as its administrator; a tampered token is refused.</summary>
        [Fact]
        public void TenantUsers_SignInWithTheIdTokenOfTheirEntraIdTenant()
        {
            // The tenant's own MariaDB database, which the connection string below points at.
            MultiTenantAreaTests.TenantDatabase("backend_entra");
            string cs = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend_entra;Uid=root;Pwd=";

            string master = MultiTenantAreaTests.Token();
            // Deletes every tenant already using entra.example.org, each deletion answering 204,
            // so the login domain leads only to the tenant made here.
            foreach (JToken earlier in JObject.Parse(MultiTenantAreaTests.Call(HttpMethod.Get, "api/tellavel/tenant/tenant", master))["Entities"].Where(t => t["LoginDomains"].Any(d => d.ToString() == "entra.example.org")))
                Assert.Equal(HttpStatusCode.NoContent, MultiTenantAreaTests.Status(HttpMethod.Delete, "api/tellavel/tenant/tenant/" + earlier["ID"], master));
            // A master configuration with a unique name. Its ID becomes the tenant's
            // MasterConfig_Ref and is used by apply.
            string config = JObject.Parse(MultiTenantAreaTests.Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig", master, "{\"DisplayName\":\"Master " + Guid.NewGuid() + "\"}"))["ID"].ToString();
            var tenant = new JObject
            {
                ["DisplayName"] = "Entra ID tenant " + Guid.NewGuid(), ["LoginDomains"] = new JArray("entra.example.org"), ["Administrators"] = new JArray("erik@entra.example.org"),
                ["Database"] = new JObject { ["DisplayName"] = "Entra ID", ["Server"] = "127.0.0.1", ["Database"] = "backend_entra", ["User"] = "root", ["Password"] = "", ["DBType"] = (int)TNT.Root.DatabaseType.MariaDb, ["ConnectionString"] = cs },
                ["DirectoryAzure"] = new JObject { ["DisplayName"] = "Entra ID", ["TenantId"] = "tenant-1", ["ClientId"] = "app-id", ["ClientSecretKey"] = "app-secret" }, ["MasterConfig_Ref"] = new JObject { ["ObjectID"] = long.Parse(config) }
            };
            // The steps run in order: create, provision, apply the master configuration, then
            // reset the security context, which must answer 204.
            string id = JObject.Parse(MultiTenantAreaTests.Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, tenant.ToString()))["ID"].ToString();
            MultiTenantAreaTests.Call(HttpMethod.Put, "api/tellavel/tenant/tenant/" + id + "/provision", master, "{}");
            MultiTenantAreaTests.Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig/apply?id=" + config, master, "{\"TenantIds\":[" + id + "]}");
            Assert.Equal(HttpStatusCode.NoContent, MultiTenantAreaTests.Status(HttpMethod.Post, "api/tellavel/tenant/tenant/" + id + "/resetsecuritycontext", master, "{}"));

            string idToken;
            using (var client = new HttpClient())
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["client_id"] = "app-id", ["username"] = "erik@entra.example.org", ["password"] = "Secure123!" });
                idToken = (string)JObject.Parse(client.PostAsync("https://login.microsoftonline.com/tenant-1/oauth2/v2.0/token", form).Result.Content.ReadAsStringAsync().Result)["id_token"];
            }
            // The ID token is sent as a bearer to authorizebyclaim, which answers with the session
            // token.
            string token = (string)JObject.Parse(MultiTenantAreaTests.Call(HttpMethod.Get, "api/tellavel/auth.svc/authorizebyclaim", "Bearer " + idToken))["token"];
            // Decrypting with the container's encryptor shows a tenant session, and keepalive
            // accepts the token.
            SessionData session = MultiTenantAreaTests.Container.Resolve<ISessionDataEncyptor>().Decrypt(token);
            Assert.Equal(TokenType.Tenant, session.Type);
            Assert.Equal("true", MultiTenantAreaTests.Call(HttpMethod.Get, "api/tellavel/auth.svc/keepalive", token));
            // Replacing the last four characters changes the token's signature part, and the call
            // expects 401 Unauthorized.
            MultiTenantAreaTests.Call(HttpMethod.Get, "api/tellavel/auth.svc/authorizebyclaim", "Bearer " + idToken.Substring(0, idToken.Length - 4) + "AAAA", status: HttpStatusCode.Unauthorized);
        }
    }
}
