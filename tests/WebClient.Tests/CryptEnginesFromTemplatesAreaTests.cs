using System;
using System.Net;
using System.Net.Http;
using Autofac;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// Crypt engines and key managers made from their templates (the installed configuration's, see SingleTenantConfigAreaTests),
    /// signed in as anna (see AccessAreaTests).
    /// </summary>
    public class CryptEnginesFromTemplatesAreaTests : IClassFixture<MailServerStandIn>
    {
        public CryptEnginesFromTemplatesAreaTests() => AccessAreaTests.Container.Resolve<IOptionsMonitor<RemotingConfiguration>>().CurrentValue.Protocol = "http";

        private static readonly string Token = AccessAreaTests.Token();

        private static string Call(HttpMethod method, string path, string json = null) =>
            AreaTests.Body(AccessAreaTests.Send(method, path, json, Token), HttpStatusCode.OK);

        private static JObject Template(string path, string name)
        {
            JObject template = JObject.Parse(Call(HttpMethod.Get, path));
            template["DisplayName"] = name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
            return template;
        }

        [Fact]
        public void CryptEngine_MadeFromItsTemplateKeepsItsUpdaterAndIsListedByTheUpdaterStatus()
        {
            JObject engine = Template("api/tellavel/cryptengines/template/smime", "S/MIME from template");
            engine["TimeOut"] = 60;
            JObject created = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/cryptengines?schemaname=EPSMIME", engine.ToString()));
            Assert.Equal(5, (long)created["Updater"]["DaysBeforeOld"]);
            Assert.Contains("\"DisplayName\":\"" + engine["DisplayName"] + "\",\"UpdateActive\":false", Call(HttpMethod.Get, "api/tellavel/serveradmin/updaterstatus"));
        }

        [Fact]
        public void CryptEngine_StoresItsLinkedMembersOnCreateAndChange()
        {
            JObject manager = Template("api/gbs/keymanager/template", "Key manager for PGP2");
            string keyRing = JObject.Parse(Call(HttpMethod.Post, "api/gbs/keymanager", manager.ToString()))["KeyRing"]["ID"].ToString();
            JObject engine = Template("api/tellavel/cryptengines/template/syncedpgp", "PGP2 with links");
            engine["_SchemaName"] = "EPPGP2";
            engine["TimeOut"] = 60;
            engine["KeyValueMap"] = JArray.Parse("[{'Key':'k','Value':'v1','_SchemaName':'KeyValueMap'}]");
            JObject stored = JObject.Parse(Call(HttpMethod.Post, "api/tellavel/cryptengines?schemaname=EPPGP2", engine.ToString()));
            Assert.Equal("v1", (string)stored["KeyValueMap"]?[0]?["Value"]);
            stored["KeyValueMap"][0]["Value"] = "v2";
            stored["CertKeySlama"] = stored["PGPProcessedSlama"] = JObject.Parse("{'_SchemaName':'FPSlama'}");
            stored["ExeOptions_Ref"] = JObject.Parse("{'ObjectID':" + keyRing + "}");
            Call(HttpMethod.Put, "api/tellavel/cryptengines/" + stored["ID"], stored.ToString());
            JObject changed = JObject.Parse(Call(HttpMethod.Get, "api/tellavel/cryptengines/" + stored["ID"]));
            Assert.Equal("v2", (string)changed["KeyValueMap"]?[0]?["Value"]);
            Assert.NotNull(changed["CertKeySlama"]?["ID"]);
            Assert.NotNull(changed["PGPProcessedSlama"]?["ID"]);
            Assert.Equal(keyRing, changed["ExeOptions_Ref"]?["ObjectID"]?.ToString());
        }

        [Fact]
        public void KeyManager_MadeFromItsTemplateKeepsItsKeyRingWhichThePgpOptionsList()
        {
            JObject manager = Template("api/gbs/keymanager/template", "Key manager from template");
            manager["Enabled"] = true;
            manager["UsePgpCache"] = true;
            string id = JObject.Parse(Call(HttpMethod.Post, "api/gbs/keymanager", manager.ToString()))["ID"].ToString();
            string keyRing = JObject.Parse(Call(HttpMethod.Get, "api/gbs/keymanager/" + id))["KeyRing"]["ID"].ToString();
            Assert.Contains("{\"ObjectID\":" + keyRing + ",", Call(HttpMethod.Get, "api/tellavel/cryptengines/pgpexeoptions"));
        }
    }
}
