using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs
{
    /// <summary>
    /// Prepares job pocos (trailer policies included) for the kind of installation they are saved in.
    /// </summary>
    public static class JobPocoMultitenantExtensions
    {
        /// <summary>
        /// Servers belong to the tenant's deployment in a multi-tenant installation, so a job
        /// carries no server of its own there.
        /// </summary>
        public static void ConfigureForMultitenant(this TC.Poco.JobBase job)
        {
            job.Server = null;
            job.Server_Ref = null;
            job.ExcludedServers = null;
            job.ExcludedServers_Ref = null;
        }

        /// <summary>
        /// A master configuration job is shared by all tenants, so it names no tenant.
        /// </summary>
        public static void ResetForMasterConfig(this TC.Poco.JobBase job)
        {
            job.Tenant = null;
        }

        /// <summary>
        /// Single-tenant installations show the servers a job is excluded from by name.
        /// </summary>
        public static void SetServerNames(this TC.Poco.JobBase poco, TC.JobBase job)
        {
            poco.ExcludedServers_Ref = job.ExcludedServers.Select(server =>
            {
                var reference = new TC.Poco.ToolServer.ReferenceObject();
                reference.Fill(server);
                return reference;
            }).ToList();
        }
    }
}
