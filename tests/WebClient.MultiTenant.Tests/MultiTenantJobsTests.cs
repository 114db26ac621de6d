using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Autofac;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Newtonsoft.Json.Linq;
using Xunit;
using static WebClient.Tests.MultiTenantAreaTests;
using TokenType = ObjAccess.Root.TokenType;

namespace WebClient.Tests
{
    /// <summary>
    /// Multi-tenant jobs of master anna, with the sessions and tenants of MultiTenantAreaTests: editing a master configuration,
    /// a tenant's configuration and raw LDIF uploads, the members of a tenant's roles, tenant identifiers and checks, impersonation.
    /// </summary>
    public class MultiTenantJobsTests
    {
        /// <summary>A master configuration and a tenant provisioned with it assigned.</summary>
        private static (JObject config, JObject tenant) TenantOfANewMasterConfig(string name)
        {
            JObject config = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig", Token(), "{\"DisplayName\":\"Master " + Guid.NewGuid() + "\"}"));
            return (config, ProvisionedTenant(name + " " + Guid.NewGuid(), ",\"MasterConfig_Ref\":{\"ObjectID\":" + config["ID"] + "}"));
        }

        private static string Apply(JObject config, JObject tenant) =>
            Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig/apply?verbose=true&id=" + config["ID"], Token(), "{\"TenantIds\":[" + tenant["ID"] + "]}");

        /// <summary>The user of the tenant's directory whose name starts with the prefix.</summary>
        internal static JToken DirectoryUser(JToken tenant, string prefix) => JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/tenant/" + tenant["ID"] + "/users", Token(),
            "{\"Prefix\":\"" + prefix + "\",\"MailEnabledOnly\":false}"))["Entities"][0];

        /// <summary>Adds the users of the tenant's directory with the given name prefixes to the tenant's first role, as a master.</summary>
        internal static string AddToRole(JToken tenant, params string[] prefixes)
        {
            string master = Token(), path = "api/tellavel/tenant/tenant/" + tenant["ID"];
            string role = JArray.Parse(Call(HttpMethod.Post, path + "/roles", master, "{}"))[0]["ObjectID"].ToString();
            string users = string.Join(",", prefixes.Select(prefix => DirectoryUser(tenant, prefix).ToString()));
            return Call(HttpMethod.Post, path + "/addtorole", master, "{\"Roles\":[{\"ObjectID\":" + role + "}],\"Users\":[" + users + "]}");
        }

        /// <summary>
        /// The edit session of a master configuration (made from the template) locks it, takes a new address list, downloads it and
        /// takes the download back as an upload; applying it adds the list to the tenant.
        /// </summary>
        [Fact]
        public void MasterConfigs_AreEditedAndApplyTheAddedObjects()
        {
            (JObject config, JObject tenant) = TenantOfANewMasterConfig("Multi-tenant master config edit");
            string token = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig/edit/" + config["Identifier"], Token(), "{}"))["Token"].ToString(), name = "Master list " + Guid.NewGuid();
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/tenant/masterconfig/lock", token));
            Call(HttpMethod.Post, "api/tellavel/addresslist", token, "{\"DisplayName\":\"" + name + "\"}");
            string download = Call(HttpMethod.Get, "api/tellavel/tenant/masterconfig/edit", token);
            Assert.Contains(name, download);
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Put, "api/tellavel/tenant/masterconfig/edit", token, "{\"Data\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes(download)) + "\"}"));
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/tenant/masterconfig/unlock", token));
            string report = Apply(config, tenant);
            Assert.Contains("Added 1 object(s)", report);
            Assert.Contains("Added '" + name + "'", report);
        }

        /// <summary>
        /// A tenant (on PostgreSQL, as a tenant's tool domain requires, with the all-access password the server gives a new tenant)
        /// takes back its unchanged download, then one with a new address list, which it lists; its jobs keep their job type.
        /// </summary>
        [Fact]
        public void TenantConfig_TakesBackItsDownloadWithAnAddedList()
        {
            string master = Token(), name = "Multi-tenant config upload " + Guid.NewGuid(), database = TenantDatabase("tenant_pg", true, true), list = "Uploaded list " + Guid.NewGuid();
            string id = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, "{\"DisplayName\":\"" + name + "\",\"Database\":{\"DisplayName\":\"" + name + "\",\"Server\":\"127.0.0.1\","
                + "\"Database\":\"tenant_pg\",\"User\":\"postgres\",\"Password\":\"\",\"DBType\":3,\"ConnectionString\":\"" + database + "\"},\"DirectoryAD\":{\"DisplayName\":\"" + name + "\",\"ADServer\":\"127.0.0.1\"},"
                + "\"NotificationSender\":\"postmaster@example.org\",\"NotificationReplyTo\":\"reply@example.org\"}"))["ID"].ToString();
            JObject tenant = JObject.Parse(Call(HttpMethod.Put, "api/tellavel/tenant/tenant/" + id + "/provision", master, "{}"));
            AddToRole(tenant, "anna");
            string token = Token(tenant["Identifier"].ToString());
            string Data(string config) => "{\"Data\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes(config)) + "\"}";
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/config/lock", token));
            string download = Call(HttpMethod.Get, "api/tellavel/config", token);
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Put, "api/tellavel/config", token, Data(download)));
            var ctx = MelvoRa.Msx.ConfigData.ConfigServices.LoadCtxFromString(download, new SellenorDBDatabaseXML.Options { IgnoreMasterId = false, IgnoreNonPersistant = false });
            var added = ctx.CreateInstance<TC.AddressListGlobal>();
            added.DisplayName = list;
            ctx.UpdateEntity(added);
            string changed = SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options { CryptEngine = new SellenorDBCrypt(), IgnoreMasterId = false, IgnoreNonPersistant = false });
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Put, "api/tellavel/config", token, Data(changed)));
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/config/unlock", token));
            Assert.Contains(list, Call(HttpMethod.Get, "api/tellavel/addresslist", token));
            Assert.True((long)JObject.Parse(Call(HttpMethod.Get, "api/tellavel/job/template/JobWDMailSize", token))["JobType"] > 0); // kept by the upload
        }

        [Fact]
        public void Tenants_KeepARawLdifUpload()
        {
            string master = Token(), path = "api/tellavel/tenant/tenant/" + Tenant.Value["ID"];
            var upload = new HttpRequestMessage(HttpMethod.Put, path + "/ldif/raw") { Content = new ByteArrayContent(Encoding.UTF8.GetBytes("dn: cn=dave\n")) };
            upload.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            upload.Headers.TryAddWithoutValidation("Authorization", master);
            Assert.Equal(HttpStatusCode.NoContent, Send(upload).StatusCode);
            Assert.Equal("dn: cn=dave\n", Call(HttpMethod.Get, path + "/ldif", master));
        }

        /// <summary>A master adds bert and dora of the tenant's directory to a tenant role; in a session of the tenant, they hold it.</summary>
        [Fact]
        public void TenantRoles_TakeTheUsersAMasterAddsFromTheTenantDirectory()
        {
            string role = JArray.Parse(AddToRole(Tenant.Value, "bert", "dora"))[0]["DisplayName"].ToString(), tenant = Token(Tenant.Value["Identifier"].ToString());
            foreach (string user in new[] { "bert", "dora" })
                Assert.Contains(role, Call(HttpMethod.Get, "api/tellavel/role/user?userid=" + DirectoryUser(Tenant.Value, user)["DirectoryIdentifier"], tenant));
        }

        /// <summary>A new tenant's identifier is "tnt-" and a GUID, so the support collector takes its configuration (from a database of its own, beside a master configuration).</summary>
        [Fact]
        public void SupportCollector_CollectsTheConfigurationOfANewTenant()
        {
            TenantDatabase("backend_collector", true);
            string master = Token(), name = "Multi-tenant collector " + Guid.NewGuid();
            Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig", master, "{\"DisplayName\":\"Master " + Guid.NewGuid() + "\"}"); // the central database holds configurations
            string id = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, "{\"DisplayName\":\"" + name + "\",\"Database\":{\"DisplayName\":\"" + name + "\","
                + "\"Server\":\"127.0.0.1\",\"Database\":\"backend_collector\",\"User\":\"root\",\"Password\":\"\",\"DBType\":2,"
                + "\"ConnectionString\":\"Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend_collector;Uid=root;Pwd=\"},"
                + "\"DirectoryAD\":{\"DisplayName\":\"" + name + "\",\"ADServer\":\"127.0.0.1\"}}"))["ID"].ToString();
            string identifier = JObject.Parse(Call(HttpMethod.Put, "api/tellavel/tenant/tenant/" + id + "/provision", master, "{}"))["Identifier"].ToString();
            Assert.StartsWith("tnt-", identifier);
            string report = Call(HttpMethod.Post, "api/tellavel/tenantadmin/supportcollector/start", master, "{}");
            Assert.Contains("Adding configdata with id '" + identifier, report);
        }

        [Fact]
        public void Tenants_NeedANameAndLoginDomainsOfTheirOwn()
        {
            string master = Token(), domain = "jobs-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".example.org";
            Assert.Contains("must not be empty", Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, "{\"DisplayName\":\"\"}", HttpStatusCode.BadRequest));
            Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, "{\"DisplayName\":\"Multi-tenant domain " + Guid.NewGuid() + "\",\"LoginDomains\":[\"" + domain + "\"]}");
            string second = "{\"DisplayName\":\"Multi-tenant domain " + Guid.NewGuid() + "\",\"LoginDomains\":[\"" + domain + "\"]}";
            Assert.Contains("login domain of another tenant", Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, second, HttpStatusCode.BadRequest));
            JObject other = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, second.Replace(domain, "other-" + domain)));
            other["LoginDomains"] = new JArray(domain);
            Assert.Contains("login domain of another tenant", Call(HttpMethod.Put, "api/tellavel/tenant/tenant/" + other["ID"], master, other.ToString(), HttpStatusCode.BadRequest));
        }

        /// <summary>
        /// Master anna, as a member of a tenant role, lists the tenant among those she may impersonate, switches into it (a tenant
        /// session of the master) and undoes it.
        /// </summary>
        [Fact]
        public void Impersonation_SwitchesAMasterIntoATenantAndBack()
        {
            (JObject config, JObject tenant) = TenantOfANewMasterConfig("Multi-tenant impersonation");
            Apply(config, tenant);
            AddToRole(tenant, "anna");
            string master = Token(), identifier = tenant["Identifier"].ToString();
            string allowed = Call(HttpMethod.Get, "api/tellavel/tenant/impersonation/allowed", master);
            Assert.Contains(identifier, allowed);
            string token = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/impersonation/impersonate/" + identifier, master, "{}"))["Token"].ToString();
            SessionData session = Container.Resolve<ISessionDataEncyptor>().Decrypt(token);
            Assert.Equal(TokenType.Tenant + " " + identifier + " " + TokenType.Master, session.Type + " " + session.TenantId + " " + session.UserOwnerType);
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/tenant/impersonation/undo", token));
        }
    }
}
