using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// Sign-in with a bearer token (auth.svc/authorizebyclaim) in single-tenant mode: an Exchange identity token of the AD stand-in's anna,
    /// issued by the stand-in (stubs/AzureDirectory), whose key the AD directory fetches from the token's metadata address.
    /// </summary>
    public class ClaimSignInTests
    {
        [Fact]
        public void SignIn_TakesAnExchangeIdentityTokenOnlyWhenItsSignatureIsValid()
        {
            using (var server = new AzureDirectory.AzureDirectoryServer())
            using (var client = new HttpClient())
            {
                server.AddUser("u1", "anna@example.org", "Anna", "anna@example.org", "Secure123!", "6b1c7f0e-52d4-4c8e-9a3f-0d2e8b7a4c11");
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["username"] = "anna@example.org", ["password"] = "Secure123!" });
                string token = (string)JObject.Parse(client.PostAsync(server.ProxyAddress + "/exchange/identitytoken", form).Result.Content.ReadAsStringAsync().Result)["token"];

                Assert.Contains("Anna Admin", AreaTests.Body(AccessAreaTests.Send(HttpMethod.Get, "api/tellavel/auth.svc/authorizebyclaim", token: "Bearer " + token), HttpStatusCode.OK));
                AreaTests.Body(AccessAreaTests.Send(HttpMethod.Get, "api/tellavel/auth.svc/authorizebyclaim", token: "Bearer " + token.Substring(0, token.Length - 4) + "AAAA"), HttpStatusCode.Unauthorized);
                AreaTests.Body(AccessAreaTests.Send(HttpMethod.Get, "api/tellavel/auth.svc/authorizebyclaim"), HttpStatusCode.Unauthorized);
            }
        }
    }
}
