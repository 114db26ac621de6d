/*
 * Collects deployment outcomes: failures keyed by a numeric id with their server state, plus the
 * tenants that succeeded.
 */
using System.Collections.Generic;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
    public class DeploymentResult
    {
        public Dictionary<long, ServerDeploymentState> Failed { get; } = new Dictionary<long, ServerDeploymentState>();

        public List<Tenant> Successful { get; } = new List<Tenant>();
    }
}
