/*
 * LINQ helpers over server deployment states: one keeps only the states marked as deployed, the
 * other maps each state to its Server.
 */
using System.Collections.Generic;
using System.Linq;
using TNT;

namespace MelvoRa.Gemini.Tenant.Extensions
{
    public static class ServerDeploymentStateExtensions
    {
        public static IEnumerable<ServerDeploymentState> WhereServerStateProvisioned(this IEnumerable<ServerDeploymentState> collection)
        {
            // State is a long, so the enum value is cast to long before comparing; as with any
            // Where, nothing is evaluated until the result is enumerated.
            return collection.Where(state => state.State == (long)Root.DeploymentState.Deployed);
        }

        public static IEnumerable<Server> SelectServer(this IEnumerable<ServerDeploymentState> collection)
        {
            return collection.Select(state => state.Server);
        }
    }
}
