/*
 * These tests run a directory's group-membership search, user lookup and identity-token check
 * against an LDAP directory that serves activedirectory.ldf on 127.0.0.1. Directory points that
 * server at the LDIF file through an environment variable and initializes a directory for one
 * server name. IdentityToken registers an account with a local token server, requests an identity
 * token for it over HTTP, and hands the token to the directory's ITokenValidator. The expiry test
 * rewrites that token's time window and signs it again with the same certificate.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net.Http;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MelvoRa.Msx.Directory.Tests
{
    // The AD directory searches the Active Directory stand-in (stubs/ActiveDirectory) on 127.0.0.1, which serves activedirectory.ldf.
    public class ActiveDirectoryTests
    {
        /// <summary>
        /// The environment variable is set before every Init, and it applies to the whole process.
        /// </summary>
        internal static IAccessDirectory Directory(string server)
        {
            // The LDIF file sits three directories above the assembly's output folder.
            Environment.SetEnvironmentVariable("ACTIVE_DIRECTORY_LDIF", Path.Combine(Path.GetDirectoryName(typeof(ActiveDirectoryTests).Assembly.Location), "../../../activedirectory.ldf"));
            // The object returned by Init is cast here to IAccessDirectory and in the token tests
            // to ITokenValidator, so it implements both.
            return (IAccessDirectory)new AD.MefDirectory().Init(new Settings { ADServers = new List<string> { server } });
        }

        [Fact]
        public void GroupMembersIncludeNestedGroups()
        {
            // The nested group's members must appear as well. OrderBy makes the check independent
            // of the order the search returns.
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

        /// <summary>
        /// The host lies under the reserved .example domain and never resolves, so the lookup is
        /// expected to return null rather than throw.
        /// </summary>
        [Fact]
        public void AnUnreachableServerFindsNobody() => Assert.Null(Directory("dc.elsewhere.example").GetUserByLogin("ann"));

        // An Exchange identity token (an Outlook add-in's) of Ann's mailbox from the stand-in (stubs/AzureDirectory) on 127.0.0.1 counts with the key
        // that its metadata address serves only where that address is on a host of the directory: not where the directory's server is named localhost.
        [Fact]
        public void ExchangeIdentityTokenCountsOnlyWithTheKeyOfAHostOfTheDirectory()
        {
            using (var exchange = new AzureDirectory.AzureDirectoryServer())
            {
                // IdentityToken registers the account on this server before requesting the token.
                string token = IdentityToken(exchange);
                // A valid token yields the mailbox owner's user. The out reason is not checked
                // here.
                Assert.Equal("Ann", ((ITokenValidator)Directory("127.0.0.1")).ValidateToken(token, out _)?.User.DisplayName);
                // The same token fails when the directory's only server is named localhost, even
                // though that name also points to this machine.
                Assert.Null(((ITokenValidator)Directory("localhost")).ValidateToken(token, out _));
            }
        }

        [Fact]
        public void AnExpiredExchangeIdentityTokenIsRefused()
        {
            using (var exchange = new AzureDirectory.AzureDirectoryServer())
            {
                // JwtSecurityToken only parses the string here, without validating it, so the
                // claims can be edited.
                var payload = new JwtSecurityToken(IdentityToken(exchange)).Payload;
                // The valid-from time is nine hours ago and the expiry one hour ago, so the whole
                // window lies in the past.
                payload["nbf"] = DateTimeOffset.UtcNow.AddHours(-9).ToUnixTimeSeconds();
                payload["exp"] = DateTimeOffset.UtcNow.AddHours(-1).ToUnixTimeSeconds();
                // The token is signed again with the server's own certificate, so expiry is the
                // only reason left for refusing it.
                string expired = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(new JwtHeader(new X509SigningCredentials(exchange.Certificate)), payload));
                Assert.Null(((ITokenValidator)Directory("127.0.0.1")).ValidateToken(expired, out string reason));
                Assert.Contains("expired", reason);
            }
        }

        private static string IdentityToken(AzureDirectory.AzureDirectoryServer exchange)
        {
            // The account is added on every call, once per server instance.
            exchange.AddUser("ann", "ann@t.local", "Ann", "ann@t.local", "Secure123!", "2f7d0c55-3a1e-4b8f-9c61-5d0e7a4b1c23");
            using (var client = new HttpClient())
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["username"] = "ann@t.local", ["password"] = "Secure123!" });
                // The sign-in is posted as form fields, and the token is read from the "token"
                // field of the JSON reply. Result blocks until the request completes.
                return (string)JObject.Parse(client.PostAsync(exchange.ProxyAddress + "/exchange/identitytoken", form).Result.Content.ReadAsStringAsync().Result)["token"];
            }
        }

        /// <summary>
        /// Only ADServers is set. Bind credentials and filters are null, group nesting is followed
        /// up to 10 levels, LDAP over SSL and the account forest are off.
        /// </summary>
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
