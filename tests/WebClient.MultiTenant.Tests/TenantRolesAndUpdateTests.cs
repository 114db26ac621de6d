using System;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;
using static WebClient.Tests.MultiTenantAreaTests;
using static WebClient.Tests.MultiTenantJobsTests;

namespace WebClient.Tests
{
    /// <summary>A master adds users to several tenant roles at once, and updates a tenant as she read it (with the sessions and tenants of MultiTenantAreaTests).</summary>
    public class TenantRolesAndUpdateTests
    {
        /// <summary>anna, already in the first role, and bert are added to it and a role anna is not in: each role gets both.</summary>
        [Fact]
        public void TenantRoles_EachTakeAllTheUsersAdded()
        {
            string tenant = Token(Tenant.Value["Identifier"].ToString()), path = "api/tellavel/tenant/tenant/" + Tenant.Value["ID"];
            JToken anna = DirectoryUser(Tenant.Value, "anna"), bert = DirectoryUser(Tenant.Value, "bert");
            string RolesOf(JToken user) => Call(HttpMethod.Get, "api/tellavel/role/user?userid=" + user["DirectoryIdentifier"], tenant);
            string first = JArray.Parse(AddToRole(Tenant.Value, "anna"))[0]["ObjectID"].ToString(), annasRoles = RolesOf(anna);
            JToken second = JArray.Parse(Call(HttpMethod.Post, path + "/roles", Token(), "{}")).First(r => !annasRoles.Contains("\"DisplayName\":\"" + r["DisplayName"] + "\""));
            Call(HttpMethod.Post, path + "/addtorole", Token(), "{\"Roles\":[{\"ObjectID\":" + first + "},{\"ObjectID\":" + second["ObjectID"] + "}],\"Users\":[" + anna + "," + bert + "]}");
            foreach (JToken user in new[] { anna, bert })
                Assert.Contains("\"DisplayName\":\"" + second["DisplayName"] + "\"", RolesOf(user));
        }

        /// <summary>An update loads every master configuration beside the tenant; one of them has the tenant's ID.</summary>
        [Fact]
        public void Tenants_AreUpdatedAsReadBesideAMasterConfigurationOfTheirId()
        {
            string master = Token();
            JObject tenant = ProvisionedTenant("Multi-tenant update " + Guid.NewGuid());
            var configs = JObject.Parse(Call(HttpMethod.Get, "api/tellavel/tenant/masterconfig", master))["Entities"].Select(c => (long)c["ID"]).ToList();
            while (!configs.Contains((long)tenant["ID"]))
                if (configs.Count == 0 || configs.Max() < (long)tenant["ID"])
                    configs.Add((long)JObject.Parse(Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig", master, "{\"DisplayName\":\"Master " + Guid.NewGuid() + "\"}"))["ID"]);
                else
                    tenant = ProvisionedTenant("Multi-tenant update " + Guid.NewGuid());
            string path = "api/tellavel/tenant/tenant/" + tenant["ID"];
            JObject read = JObject.Parse(Call(HttpMethod.Get, path, master));
            read["Comment"] = "updated";
            Assert.Equal("updated", JObject.Parse(Call(HttpMethod.Put, path, master, read.ToString()))["Comment"].ToString());
        }
    }
}
