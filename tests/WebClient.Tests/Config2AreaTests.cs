/*
 * Checks configuration endpoints through Call, which sends every request with one session of anna,
 * signed in when the class is initialised, and checks the expected status. Tests either create an
 * item and read it back, or ask for ID 999999 and expect a not-found answer naming it.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// Locations, key managers, the certificate store and global rules, signed in as anna (see AccessAreaTests); the configuration data is in MariaDB.
    /// </summary>
    public class Config2AreaTests
    {
        private static readonly string Token = AccessAreaTests.Token();

        private static string Call(HttpMethod method, string path, string json = null, HttpStatusCode status = HttpStatusCode.OK) =>
            AreaTests.Body(AccessAreaTests.Send(method, path, json, Token), status);

        [Fact]
        public void Locations_OfferANewDatabaseConnectionAndRefuseAnUnknownLocation()
        {
            string name = "cfg2-db-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The new database connection must then appear among the location's databases.
            Call(HttpMethod.Post, "api/tellavel/dbconnection", "{\"DisplayName\":\"" + name + "\",\"DBType\":3,\"ADOString\":\"Driver={PostgreSQL Unicode};Server=127.0.0.1\"}");
            Assert.Contains("\"DisplayName\":\"" + name + "\"", Call(HttpMethod.Get, "api/gbs/location/databases"));
            Assert.Contains("Single instance of LocationBase not found", Call(HttpMethod.Get, "api/gbs/location/999999", status: HttpStatusCode.NotFound));
        }

        [Fact]
        public void KeyManagers_RefuseToDeleteAnUnknownEngine() =>
            Assert.Contains("EPKMS not found with ID 999999", Call(HttpMethod.Delete, "api/gbs/keymanager/999999", status: HttpStatusCode.NotFound));

        [Fact]
        public void KeyManagers_CreateAnEngineWithTheSentValues()
        {
            string name = "cfg2 kms " + Guid.NewGuid();
            // TimeOut 77 and a Tenant value are sent so that the read-back shows each value was
            // stored.
            string id = Newtonsoft.Json.Linq.JObject.Parse(Call(HttpMethod.Post, "api/gbs/keymanager", "{\"DisplayName\":\"" + name + "\",\"TimeOut\":77,\"Tenant\":\"t-kms\"}"))["ID"].ToString();
            string body = Call(HttpMethod.Get, "api/gbs/keymanager/" + id);
            Assert.Contains("\"DisplayName\":\"" + name + "\"", body);
            Assert.Contains("\"TimeOut\":77", body);
            Assert.Contains("\"Tenant\":\"t-kms\"", body);
        }

        [Fact]
        public void PdfCryptEngines_GiveAPdfCryptEngineByItsIdButNoKeyManager()
        {
            // The engine starts from the server's template and changes only its name.
            var engine = Newtonsoft.Json.Linq.JObject.Parse(Call(HttpMethod.Get, "api/tellavel/pdfcrypt/engines/template"));
            engine["DisplayName"] = "cfg2 pdf " + Guid.NewGuid();
            string id = Newtonsoft.Json.Linq.JObject.Parse(Call(HttpMethod.Post, "api/tellavel/pdfcrypt/engines", engine.ToString()))["ID"].ToString();
            Assert.Contains("\"DisplayName\":\"" + engine["DisplayName"] + "\"", Call(HttpMethod.Get, "api/tellavel/pdfcrypt/engines/" + id));
            string manager = Newtonsoft.Json.Linq.JObject.Parse(Call(HttpMethod.Post, "api/gbs/keymanager", "{\"DisplayName\":\"cfg2 kms " + Guid.NewGuid() + "\"}"))["ID"].ToString();
            // Asking this path for a key manager's ID gives 403 rather than 404, so the endpoint
            // refuses an engine of another kind instead of reporting it missing.
            Assert.Contains("GET denied on EPKMS with ID " + manager, Call(HttpMethod.Get, "api/tellavel/pdfcrypt/engines/" + manager, status: HttpStatusCode.Forbidden));
        }

        [Fact]
        public void WinCertStores_RefuseToUpdateAnUnknownEngine() =>
            Assert.Contains("EPWinCert not found with ID 999999", Call(HttpMethod.Put, "api/tellavel/wincertstore/999999", "{\"DisplayName\":\"x\"}", HttpStatusCode.NotFound));

        [Fact]
        public void GlobalRules_CreateARuleAndListIt()
        {
            string name = "cfg2 rule " + Guid.NewGuid();
            // The Guid in the name lets the listing check find this run's rule.
            Call(HttpMethod.Post, "api/tellavel/globalrules", "{\"DisplayName\":\"" + name + "\"}");
            Assert.Contains("\"DisplayName\":\"" + name + "\"", Call(HttpMethod.Get, "api/tellavel/globalrules"));
        }
    }
}
