/*
 * Creates master configurations through the tenant endpoints and checks their identifiers, the
 * required DisplayName, and the lock-then-edit flow. Master gives a token of the Master types. The
 * edit test instead rewrites the user's session into a Config session on the new configuration, so
 * each request carries the session type its endpoint expects.
 */
using System;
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
    /// Master configurations (created from the template App_Data/refconfigen.xml, 009's reference configuration) and the configuration of a tenant, signed in as anna.
    /// </summary>
    public class TenantConfigAreaTests
    {
        /// <summary>
        /// Body reads the response against the expected status, which is OK unless another is
        /// given.
        /// </summary>
        private static string Call(HttpMethod method, string path, string token, string json = null, HttpStatusCode status = HttpStatusCode.OK) =>
            AreaTests.Body(AccessAreaTests.Send(method, path, json, token), status);

        private static string Master() => AccessAreaTests.Token(TokenType.Master, TokenType.Master);

        /// <summary>A new master configuration; its identifier.</summary>
        private static string CreateMasterConfig(string name) =>
            JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig", Master(), "{\"DisplayName\":\"" + name + "\"}"))["Identifier"].ToString();

        [Fact]
        public void MasterConfig_IsCreatedFromTheTemplateAndANameIsRequired()
        {
            // The identifier of a new master configuration starts with mc-, and a post without
            // DisplayName is refused.
            Assert.StartsWith("mc-", CreateMasterConfig("Master config area " + Guid.NewGuid()));
            Assert.Contains("Must set DisplayName", Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig", Master(), "{}", HttpStatusCode.BadRequest));
        }

        [Fact]
        public void MasterConfigEdit_DownloadsTheTemplatedConfigurationUnderTheLock()
        {
            string id = CreateMasterConfig("Master config edit area " + Guid.NewGuid());
            var sessions = AccessAreaTests.Container.Resolve<ISessionDataEncyptor>();
            // The user's session is decrypted and retargeted as a Config session owned by Master
            // on the new master configuration, then encrypted again.
            SessionData session = sessions.Decrypt(AccessAreaTests.Token());
            session.Type = TokenType.Config;
            session.UserOwnerType = TokenType.Master;
            session.TenantId = id;
            string token = sessions.Encrypt(session);
            // The lock comes first; after it, locked_by names the locking user and edit returns
            // the configuration XML built from the template.
            Assert.Equal(HttpStatusCode.NoContent, AccessAreaTests.Send(HttpMethod.Post, "api/tellavel/tenant/masterconfig/lock", "{}", token).StatusCode);
            Assert.Contains("\"DisplayName\":\"Anna Admin\"", Call(HttpMethod.Get, "api/tellavel/tenant/masterconfig/config/locked_by", token));
            Assert.Contains("<cftag:datastr1 dt:dt=\"string\">25.0</cftag:datastr1>", Call(HttpMethod.Get, "api/tellavel/tenant/masterconfig/edit", token));
        }
    }
}
