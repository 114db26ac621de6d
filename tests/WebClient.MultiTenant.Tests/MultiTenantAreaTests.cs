/*
 * These tests drive the web API in memory through an HttpServer built from the application's own
 * Web API registration and Autofac container, and cover tenant provisioning, connection checks,
 * master configurations, licences, processing logs, jobs and trailer policies. CreateClient runs
 * once, when the static Client is initialized, and stores the container in Container so tests can
 * decrypt, edit and re-encrypt sessions. Call and Status build JSON requests with a bare
 * Authorization header and pass them to Send, which gives each request a new HttpContext. Token
 * signs in and can turn the master session into a tenant session. ProvisionedTenant creates and
 * provisions a tenant, and the lazy Tenant shares one provisioned tenant among the tests that only
 * read it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;
using Autofac;
using Autofac.Integration.WebApi;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using Newtonsoft.Json.Linq;
using Xunit;
using TokenType = ObjAccess.Root.TokenType;

namespace WebClient.Tests
{
    /// <summary>
    /// The web client in multi-tenant mode (this project's WebClient.config.xml), signed in as the AD stand-in's user anna@example.org:
    /// tenant provisioning from the tenant template (App_Data/tenantconfig.xml), the tenant's configuration, its licence and its jobs.
    /// </summary>
    public class MultiTenantAreaTests
    {
        /// <summary>
        /// CreateClient assigns this field, so it holds the container only after Client has been
        /// initialized. Token and the tests call Send before they resolve from it, and Send reads
        /// Client first.
        /// </summary>
        internal static IContainer Container;
        /// <summary>
        /// One in-memory client serves every test in the class. It is built on first use of the
        /// class's statics.
        /// </summary>
        private static readonly HttpClient Client = CreateClient();

        private static HttpClient CreateClient()
        {
            // The discard only forces the other test class's static setup to run, so its App_Data
            // preparation is finished before the configuration and container below are built.
            _ = WebClientTests.Client; // copies App_Data with this project's settings
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // ToList takes a snapshot first, because removing from the filter collection while
            // enumerating it would throw.
            foreach (var filter in config.Filters.Where(f => f.Instance is Filters.WCActionTimerAttribute).ToList())
                config.Filters.Remove(filter.Instance);
            // The assignment inside the argument also publishes the container in the static
            // Container field, which Token and the tests use to resolve the session encryptor.
            config.DependencyResolver = new AutofacWebApiDependencyResolver(Container = WebApiApplication.BuildContainer());
            // With HttpServer as the handler, requests go straight into the Web API pipeline
            // without a network. The base address only lets tests pass relative paths such as
            // api/tellavel/config.
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://127.0.0.1/") };
        }

        /// <summary>Sends a request as the web host does: with its own HttpContext, whose items hold the signed-in user of the request.</summary>
        internal static HttpResponseMessage Send(HttpRequestMessage request)
        {
            // A new HttpContext is made for every request, so the signed-in user kept in one
            // request's items cannot carry into the next. It is rooted at "/" in the test's base
            // directory.
            HttpContext.Current = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("/", AppDomain.CurrentDomain.BaseDirectory, "", "", TextWriter.Null));
            // Blocks on the task with Result, so each call completes before the test goes on.
            return Client.SendAsync(request).Result;
        }

        /// <summary>
        /// Returns the body and asserts the expected status, which is OK by default. Tests pass
        /// NotFound or BadRequest to read the error text.
        /// </summary>
        internal static string Call(HttpMethod method, string path, string token, string json = null, HttpStatusCode status = HttpStatusCode.OK)
        {
            // A null json sends no content, as for GET requests. Otherwise the body is sent as
            // UTF-8 application/json.
            var request = new HttpRequestMessage(method, path) { Content = json == null ? null : new StringContent(json, Encoding.UTF8, "application/json") };
            // The token goes into the header bare, without a scheme. TryAddWithoutValidation skips
            // the header parser, which could reject that form.
            request.Headers.TryAddWithoutValidation("Authorization", token);
            HttpResponseMessage response = Send(request);
            string body = response.Content.ReadAsStringAsync().Result;
            // Assert.True with a message is used instead of Assert.Equal, so a failure shows the
            // numeric status and the response body.
            Assert.True(response.StatusCode == status, (int)response.StatusCode + " " + body);
            return body;
        }

        /// <summary>
        /// Unlike Call, this neither reads the body nor asserts anything. Tests use it to expect
        /// 204 or to accept any status other than 204.
        /// </summary>
        internal static HttpStatusCode Status(HttpMethod method, string path, string token, string json = null)
        {
            var request = new HttpRequestMessage(method, path) { Content = json == null ? null : new StringContent(json, Encoding.UTF8, "application/json") };
            request.Headers.TryAddWithoutValidation("Authorization", token);
            return Send(request).StatusCode;
        }

        /// <summary>anna's master session, or the session of the given tenant she works in.</summary>
        internal static string Token(string tenant = null)
        {
            // Every session in these tests starts from this one login with fixed credentials,
            // through the same endpoint the tenant user test uses.
            var login = new HttpRequestMessage(HttpMethod.Post, "api/tellavel/auth.svc/login") { Content = new StringContent("{\"username\":\"anna@example.org\",\"password\":\"Secure123!\"}", Encoding.UTF8, "application/json") };
            HttpResponseMessage response = Send(login);
            string body = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, (int)response.StatusCode + " " + body);
            var sessions = Container.Resolve<ISessionDataEncyptor>();
            // The login answer carries the encrypted session under "token". Decrypting it gives a
            // SessionData that can be changed and re-encrypted.
            SessionData session = sessions.Decrypt(JObject.Parse(body)["token"].ToString());
            // With a tenant identifier, the master session is rewritten into a tenant session for
            // that identifier, without going through impersonation. For example,
            // Token(Tenant.Value["Identifier"]) gives Type Tenant and TenantId set to that
            // identifier.
            if (tenant != null)
            {
                session.Type = TokenType.Tenant;
                session.TenantId = tenant;
                session.AccessorIds = session.RoleIds = null; // looked up in the tenant's security context, as for an impersonated tenant
            }
            // Without a tenant, this returns a newly encrypted copy of the unchanged master
            // session.
            return sessions.Encrypt(session);
        }

        /// <summary>A new tenant on the database backend and the AD stand-in (with more members when given), provisioned from the tenant template; the tenant as provisioning answers it.</summary>
        internal static JObject ProvisionedTenant(string name, string more = "")
        {
            string master = Token();
            // The name is concatenated into the JSON unescaped, so it must contain no quotes or
            // backslashes. The more fragment must start with a comma and be a JSON member, for
            // example ,"MasterConfig_Ref":{"ObjectID":5}.
            string id = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, "{\"DisplayName\":\"" + name + "\",\"Database\":{\"DisplayName\":\"" + name + "\","
                + "\"Server\":\"127.0.0.1\",\"Database\":\"backend\",\"User\":\"root\",\"Password\":\"\",\"DBType\":2,"
                + "\"ConnectionString\":\"Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=\"},"
                + "\"DirectoryAD\":{\"DisplayName\":\"" + name + "\",\"ADServer\":\"127.0.0.1\"}" + more + "}"))["ID"].ToString();
            // Provisioning takes an empty JSON object. Its answer is parsed as the tenant, which
            // includes ID, Identifier, DisplayName and State.
            return JObject.Parse(Call(HttpMethod.Put, "api/tellavel/tenant/tenant/" + id + "/provision", master, "{}"));
        }

        /// <summary>
        /// Lazy makes one tenant per test run; its default thread-safe mode provisions it once even
        /// when several tests touch it. The GUID keeps the name unique across runs.
        /// </summary>
        internal static readonly Lazy<JObject> Tenant = new Lazy<JObject>(() => ProvisionedTenant("Multi-tenant area " + Guid.NewGuid()));

        /// <summary>
        /// JSON integers read as long, so the enum is cast to long before it is compared.
        /// </summary>
        [Fact]
        public void Tenants_AreProvisionedFromTheTenantTemplate() =>
            Assert.Equal((long)TNT.Root.TenantState.Provisioned, (long)Tenant.Value["State"]);

        /// <summary>The tenant manager tries unsaved directory and database connections: those that reach the server pass, others fail.</summary>
        [Fact]
        public void Tenants_TestDirectoryAndDatabaseConnectionsBeforeTheyAreStored()
        {
            string master = Token();
            // The AD template supplies every other field the check needs. Only the server and
            // account are filled in below.
            JObject directory = JObject.Parse(Call(HttpMethod.Get, "api/tellavel/tenant/tenant/template/dir/ad", master));
            directory["ADServers"] = new JArray("127.0.0.1");
            directory["ADUser"] = "anna";
            directory["ADPassword"] = "Secure123!";
            // A 204 means the check reached the server. Nothing is stored by this call.
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/tenant/tenant/test/dir/ad", master, directory.ToString()));
            // An LDAP root in a foreign domain has to make the same check fail. Any status other
            // than 204 is accepted.
            directory["ADRoot"] = "LDAP://dc.example.net/DC=example,DC=net";
            Assert.NotEqual(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/tenant/tenant/test/dir/ad", master, directory.ToString()));

            string database = "{\"DisplayName\":\"db\",\"DBType\":2,\"ConnectionString\":\"Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=\"}";
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/tenant/tenant/test/dbconnection", master, database));
            // Replace changes the single occurrence of 3306, so the connection string points to
            // port 1, where the check must fail.
            Assert.NotEqual(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/tenant/tenant/test/dbconnection", master, database.Replace("3306", "1")));
        }

        /// <summary>An AD connection without an account forest needs no group search depth of the account forest for its check.</summary>
        [Fact]
        public void Tenants_TestADConnectionsWithoutAccountForestDepth()
        {
            string master = Token();
            JObject directory = JObject.Parse(Call(HttpMethod.Get, "api/tellavel/tenant/tenant/template/dir/ad", master));
            directory["ADServers"] = new JArray("127.0.0.1");
            directory["ADUser"] = "anna";
            directory["ADPassword"] = "Secure123!";
            // The property is removed outright, so the JSON lacks it rather than holding null, and
            // the check must still answer 204.
            directory.Remove("ADAccountForestGroupSearchDepth");
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/tenant/tenant/test/dir/ad", master, directory.ToString()));
        }

        /// <summary>
        /// The users call gets the prefix "an" and must list a matching user but not one whose name
        /// starts otherwise. The groups call has no prefix.
        /// </summary>
        [Fact]
        public void Tenants_ListTheUsersAndGroupsOfTheirDirectory()
        {
            string users = Call(HttpMethod.Post, "api/tellavel/tenant/tenant/" + Tenant.Value["ID"] + "/users", Token(), "{\"Prefix\":\"an\",\"MailEnabledOnly\":false}");
            Assert.Contains("Anna", users);
            Assert.DoesNotContain("Bert", users);
            Assert.Contains("Exchange Group 1", Call(HttpMethod.Post, "api/tellavel/tenant/tenant/" + Tenant.Value["ID"] + "/groups", Token(), "{\"MailEnabledOnly\":false}"));
        }

        /// <summary>The DLP services read the tenant's configuration through the mode's config processor factory; the tenant template holds no DLP configuration.</summary>
        [Fact]
        public void Dlp_ListsTheConfigurationsOfTheTenant() =>
            Assert.Contains("\"_SchemaName\":\"DLPCollectConfig\",\"Count\":0", Call(HttpMethod.Get, "api/tellavel/dlp/config", Token(Tenant.Value["Identifier"].ToString())));

        /// <summary>Applying a master configuration merges it into the configuration of each tenant assigned to it and records it on the tenant.</summary>
        [Fact]
        public void MasterConfigs_AreAppliedToTheTenantsAssignedToThem()
        {
            string master = Token();
            JObject config = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig", master, "{\"DisplayName\":\"Master " + Guid.NewGuid() + "\"}"));
            // The more fragment assigns the new master configuration to the tenant when it is
            // created.
            JObject tenant = ProvisionedTenant("Multi-tenant master config " + Guid.NewGuid(), ",\"MasterConfig_Ref\":{\"ObjectID\":" + config["ID"] + "}");
            // The apply body lists the tenant IDs to merge into. The report must count exactly
            // this one tenant as changed and none as unchanged.
            Assert.Contains("was applied to 1 tenant (0 unchanged)", Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig/apply?id=" + config["ID"], master, "{\"TenantIds\":[" + tenant["ID"] + "]}"));
            // After apply, the tenant records the applied configuration under
            // AppliedMasterConfig_Ref, which must match the configuration's ID.
            Assert.Equal(config["ID"].ToString(), JObject.Parse(Call(HttpMethod.Get, "api/tellavel/tenant/tenant/" + tenant["ID"], master))["AppliedMasterConfig_Ref"]["ObjectID"].ToString());
        }

        /// <summary>
        /// A MariaDB (or PostgreSQL) database of a tenant's own (made anew when asked) with the tables the admin console's CreateTable makes,
        /// as build.sh does; its connection string (PostgreSQL's in the form of the web's connection template).
        /// </summary>
        internal static string TenantDatabase(string name, bool fresh = false, bool postgres = false)
        {
            // Goes five directories up from the test assembly's folder to reach the folder that
            // holds the admin console and schema projects.
            string repository = Path.Combine(Path.GetDirectoryName(typeof(MultiTenantAreaTests).Assembly.Location), "..", "..", "..", "..", "..");
            // These connection strings name no database, so CREATE and DROP DATABASE can run at
            // server level.
            string server = postgres ? "Driver={PostgreSQL UNICODE};Server=127.0.0.1;Uid=postgres;Pwd=;sslmode=prefer" : "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Uid=root;Pwd=";
            using (var connection = new System.Data.Odbc.OdbcConnection(server))
            {
                connection.Open();
                // With fresh, any existing database and its data are dropped first. The name is
                // used as an unquoted identifier.
                if (fresh)
                    new System.Data.Odbc.OdbcCommand("DROP DATABASE IF EXISTS " + name, connection).ExecuteNonQuery();
                // PostgreSQL gets no IF NOT EXISTS, so creating an existing database there fails.
                // This is why the PostgreSQL caller passes fresh as true.
                new System.Data.Odbc.OdbcCommand("CREATE DATABASE " + (postgres ? "" : "IF NOT EXISTS ") + name, connection).ExecuteNonQuery();
            }
            // The database is inserted before Uid. For example, the MariaDB string becomes
            // ...;Port=3306;Database=backend_tenant;Uid=root;Pwd=
            string database = server.Replace("Uid=", "Database=" + name + ";Uid=");
            // Runs the admin console under mono with the CreateTable tool and the dialect's script
            // folder. WaitForExit blocks until the tables exist; the exit code is not checked.
            System.Diagnostics.Process.Start("mono", "\"" + Path.GetFullPath(Path.Combine(repository, "021_MelvoRaMsxToolsAdminConsole", "bin", "Debug", "net48", "MelvoRa.Msx.Tools.AdminConsole.exe"))
                + "\" -tool=CreateTable -dbtype=" + (postgres ? "PostgreSql" : "MariaDb") + " \"-sqlconnstr=" + database + "\" \"-scriptdir="
                + Path.GetFullPath(Path.Combine(repository, "030_DBSchema", "sql", postgres ? "postgresql" : "mariadb")) + "\"").WaitForExit();
            return database;
        }

        /// <summary>
        /// A user of a tenant's login domain (the AD stand-in's dora@tenant.example.org) signs in to the tenant, once a master configuration
        /// is applied to it, as one of its administrators: the tenant's security context, in the tenant's own database (its tables made by
        /// the admin console's CreateTable, as build.sh does), gives its administrators the admin roles when it is made.
        /// </summary>
        [Fact]
        public void TenantUsers_SignInToTheTenantOfTheirLoginDomain()
        {
            // Not fresh: an existing backend_tenant and its tables are kept. It only has to exist
            // before the tenant points at it.
            TenantDatabase("backend_tenant");

            string master = Token(), name = "Multi-tenant login " + Guid.NewGuid();
            // one tenant of the login domain: those of earlier runs go
            foreach (JToken earlier in JObject.Parse(Call(HttpMethod.Get, "api/tellavel/tenant/tenant", master))["Entities"].Where(t => t["LoginDomains"].Any(d => d.ToString() == "tenant.example.org")))
                Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Delete, "api/tellavel/tenant/tenant/" + earlier["ID"], master));
            // The tenant is made step by step here instead of with ProvisionedTenant, because it
            // needs its own database, a login domain, an administrator and an assigned master
            // configuration.
            JObject config = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig", master, "{\"DisplayName\":\"Master " + Guid.NewGuid() + "\"}"));
            string id = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/tenant", master, "{\"DisplayName\":\"" + name + "\",\"Database\":{\"DisplayName\":\"" + name + "\","
                + "\"Server\":\"127.0.0.1\",\"Database\":\"backend_tenant\",\"User\":\"root\",\"Password\":\"\",\"DBType\":2,"
                + "\"ConnectionString\":\"Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend_tenant;Uid=root;Pwd=\"},"
                + "\"DirectoryAD\":{\"DisplayName\":\"" + name + "\",\"ADServer\":\"127.0.0.1\"},\"LoginDomains\":[\"tenant.example.org\"],"
                + "\"Administrators\":[\"dora@tenant.example.org\"],\"MasterConfig_Ref\":{\"ObjectID\":" + config["ID"] + "}}"))["ID"].ToString();
            // Provision, apply and reset run in this order. The summary above says the security
            // context gives the administrators their roles when it is made.
            Call(HttpMethod.Put, "api/tellavel/tenant/tenant/" + id + "/provision", master, "{}");
            Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig/apply?id=" + config["ID"], master, "{\"TenantIds\":[" + id + "]}");
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Post, "api/tellavel/tenant/tenant/" + id + "/resetsecuritycontext", master, "{}"));

            // The tenant user signs in through the same login endpoint as the master. Nothing in
            // the request names the tenant; only the user's login domain does.
            var login = new HttpRequestMessage(HttpMethod.Post, "api/tellavel/auth.svc/login") { Content = new StringContent("{\"username\":\"dora@tenant.example.org\",\"password\":\"Secure123!\"}", Encoding.UTF8, "application/json") };
            HttpResponseMessage response = Send(login);
            string body = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, (int)response.StatusCode + " " + body);
            string token = JObject.Parse(body)["token"].ToString();
            SessionData session = Container.Resolve<ISessionDataEncyptor>().Decrypt(token);
            // Here the session comes out as a tenant session without any rewriting by Token.
            Assert.Equal(TokenType.Tenant, session.Type);
            Assert.Contains(session.TenantId, Call(HttpMethod.Get, "api/tellavel/config", token));
            // Read-only roles are what the tenant's security context answers.
            Assert.Contains("\"ReadOnly\":true", Call(HttpMethod.Get, "api/gbs/role", token)); // the roles of the tenant's security context
        }

        /// <summary>An uploaded license and LDIF are downloaded as sent; the uploaded text is no valid license, and the tenant's license grants no feature.</summary>
        [Fact]
        public void Tenants_KeepTheUploadedLicenseAndLdif()
        {
            // A tenant of its own, so the uploaded licence does not reach the shared Tenant, whose
            // licence test expects none.
            JObject tenant = ProvisionedTenant("Multi-tenant upload " + Guid.NewGuid());
            string master = Token(), path = "api/tellavel/tenant/tenant/" + tenant["ID"];
            // Uploads send the content base64-encoded in Data, while the GET answers the decoded
            // text as it was sent.
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Put, path + "/ldif", master, "{\"Data\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes("dn: cn=carl\n")) + "\"}"));
            Assert.Equal("dn: cn=carl\n", Call(HttpMethod.Get, path + "/ldif", master));
            Assert.Equal(HttpStatusCode.NoContent, Status(HttpMethod.Put, path + "/license", master, "{\"Data\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes("no license")) + "\"}"));
            Assert.Equal("no license", Call(HttpMethod.Get, path + "/license", master));
            // Any uploaded text is kept, even when it is no licence. The tenant session then sees
            // a licence that lists no features.
            Assert.Contains("\"Features\":[]", Call(HttpMethod.Get, "api/tellavel/licenses", Token(tenant["Identifier"].ToString())));
        }

        [Fact]
        public void TenantConfig_DownloadsTheProvisionedConfigurationInATenantSession() =>
            Assert.Contains(Tenant.Value["Identifier"].ToString(), Call(HttpMethod.Get, "api/tellavel/config", Token(Tenant.Value["Identifier"].ToString())));

        /// <summary>
        /// The shared tenant never gets a licence upload, so the lookup answers 404 with a message
        /// that names its DisplayName.
        /// </summary>
        [Fact]
        public void Licenses_RefuseATenantWithoutLicence() =>
            Assert.Contains("License of tenant '" + Tenant.Value["DisplayName"] + "' was not found.",
                Call(HttpMethod.Get, "api/tellavel/licenses", Token(Tenant.Value["Identifier"].ToString()), status: HttpStatusCode.NotFound));

        /// <summary>
        /// A user of the tenant itself finds the tenant's processing logs (in its database, backend) without their server names,
        /// and neither filter nor global search goes by the server name.
        /// </summary>
        [Fact]
        public void ProcessingLogs_AreNotSearchedByTheServerNamesHiddenFromTenantUsers()
        {
            // Eight hex characters of a GUID in "N" form make the sender and the server name
            // unique per run, so each count below includes only this row.
            string sender = "mt-log-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.org", server = "mt-srv-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The row goes straight into the backend database, the one the shared tenant was
            // provisioned on.
            using (var connection = new System.Data.Odbc.OdbcConnection("Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd="))
            using (var command = new System.Data.Odbc.OdbcCommand("INSERT INTO ProcessingLog (StartTime, EndTime, LastModDate, Sender, Recipients, Subject, MessageId, ServerName) VALUES (?, ?, ?, ?, ?, ?, ?, ?)", connection))
            {
                // ODBC binds ? placeholders by position. Parameter names come out as p0 to p7 from
                // the count before each add, and only their order, which matches the column list,
                // matters.
                foreach (object value in new object[] { DateTime.UtcNow, DateTime.UtcNow, DateTime.UtcNow, sender, "anna@example.org", "Tenant report", "<mt1@example.org>", server })
                    command.Parameters.AddWithValue("p" + command.Parameters.Count, value);
                connection.Open();
                command.ExecuteNonQuery();
            }
            var sessions = Container.Resolve<ISessionDataEncyptor>();
            SessionData session = sessions.Decrypt(Token(Tenant.Value["Identifier"].ToString()));
            // Marks the session's user as the tenant's own instead of a master's, which is the
            // case where server names are hidden.
            session.UserOwnerType = TokenType.Tenant;
            string token = sessions.Encrypt(session), path = "api/tellavel/processinglogs?Sender=" + Uri.EscapeDataString(sender);
            Assert.Contains("\"TotalCount\":1", Call(HttpMethod.Get, path, token));
            // A filter on a different server name still finds the row, because the ServerName
            // filter is not applied.
            Assert.Contains("\"TotalCount\":1", Call(HttpMethod.Get, path + "&ServerName=other-server", token));
            // Searching globally for the row's real server name finds nothing, because global
            // search does not cover the server name.
            Assert.Contains("\"TotalCount\":0", Call(HttpMethod.Get, path + "&GlobalFilter=" + server, token));
        }

        /// <summary>
        /// The template endpoint answers an object whose _SchemaName names the requested job
        /// schema.
        /// </summary>
        [Fact]
        public void JobTemplates_AnswerTheTemplateOfTheJobSchemaFromTheTenantConfiguration() =>
            Assert.Equal("JobWDMailSize", JObject.Parse(Call(HttpMethod.Get, "api/tellavel/job/template/JobWDMailSize", Token(Tenant.Value["Identifier"].ToString())))["_SchemaName"].ToString());

        [Fact]
        public void TrailerPolicies_AnswerTheTrailerTemplateFromTheTenantConfiguration() =>
            Assert.Equal("JobTrailer", JObject.Parse(Call(HttpMethod.Get, "api/tellavel/trailer/policy/template", Token(Tenant.Value["Identifier"].ToString())))["_SchemaName"].ToString());

        [Fact]
        public void Jobs_AreCreatedFromTheTemplateOfTheirSchemaAndAnswerTheStoredValues()
        {
            string tenant = Token(Tenant.Value["Identifier"].ToString());
            JObject job = JObject.Parse(Call(HttpMethod.Get, "api/tellavel/job/template/JobWDMailSize", tenant));
            job["DisplayName"] = "Mail size " + Guid.NewGuid();
            // The template is changed and sent back as is, so every field it defines goes with the
            // new job, including JobType.
            job["MaxSize"] = 4096;
            JObject created = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/job?schemaname=JobWDMailSize", tenant, job.ToString()));
            // Name and size are joined into one string, so a failed comparison shows both values
            // at once.
            Assert.Equal(job["DisplayName"] + " 4096", created["DisplayName"] + " " + created["MaxSize"]);
            // JobType must be positive and equal to the template's, which shows the server kept
            // the type the template supplied.
            Assert.True((long)created["JobType"] > 0 && (long)created["JobType"] == (long)job["JobType"], "job type " + created["JobType"]);
            Assert.Contains(job["DisplayName"].ToString(), Call(HttpMethod.Get, "api/tellavel/job/" + created["ID"], tenant));
        }

        [Fact]
        public void TrailerPolicies_AreCreatedFromTheTrailerTemplateWithTheirDocuments()
        {
            string tenant = Token(Tenant.Value["Identifier"].ToString());
            // A trailer document is created first, because the policy's footers refer to it by ID.
            string document = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/trailer/document", tenant, "{\"DisplayName\":\"Footer " + Guid.NewGuid() + "\"}"))["ID"].ToString();
            JObject policy = JObject.Parse(Call(HttpMethod.Get, "api/tellavel/trailer/policy/template", tenant));
            policy["DisplayName"] = "Trailer " + Guid.NewGuid();
            // Footers are sent as an array of TrailerDocument objects with ID, but the created
            // policy answers them as Footers_Ref with ObjectID.
            policy["Footers"] = JArray.Parse("[{\"_SchemaName\":\"TrailerDocument\",\"ID\":" + document + "}]");
            JObject created = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/trailer/policy", tenant, policy.ToString()));
            // The null-conditional indexers turn missing footer references into a failed
            // comparison instead of a NullReferenceException.
            Assert.Equal(policy["DisplayName"] + " " + document, created["DisplayName"] + " " + created["Footers_Ref"]?[0]?["ObjectID"]);
            Assert.Contains(policy["DisplayName"].ToString(), Call(HttpMethod.Get, "api/tellavel/trailer/policy", tenant));
        }
    }
}
