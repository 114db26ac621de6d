/*
 * Applies a new master configuration to an empty tenant list, which must still leave a
 * TNT_ApplyMasterConfig task in the master's task list, and reads such a task back by its
 * identifier, using MultiTenantAreaTests' in-memory server and helpers.
 */
using System;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>The master's task lists (tenant/task), signed in as anna@example.org (see MultiTenantAreaTests).</summary>
    public class TenantTaskAreaTests
    {
        [Fact]
        public void TenantTasks_ListAndFindTheTaskOfAnAppliedMasterConfiguration()
        {
            string master = MultiTenantAreaTests.Token();
            JObject config = JObject.Parse(MultiTenantAreaTests.Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig", master, "{\"DisplayName\":\"Master " + Guid.NewGuid() + "\"}"));
            MultiTenantAreaTests.Call(HttpMethod.Post, "api/tellavel/tenant/masterconfig/apply?id=" + config["ID"], master, "{\"TenantIds\":[]}");
            // includeSeen=true lists seen tasks too; First takes the first task of that type,
            // which may also be one left by an earlier apply.
            JToken task = JObject.Parse(MultiTenantAreaTests.Call(HttpMethod.Get, "api/tellavel/tenant/task?includeSeen=true", master))["Entities"]
                .First(t => (int)t["Type"] == (int)DBSchema.Root.TaskType.TNT_ApplyMasterConfig);
            Assert.Contains(task["Identifier"].ToString(), MultiTenantAreaTests.Call(HttpMethod.Get, "api/tellavel/tenant/task/" + task["Identifier"], master));
        }
    }
}
