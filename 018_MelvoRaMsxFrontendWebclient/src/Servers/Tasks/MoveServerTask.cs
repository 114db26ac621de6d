/*
 * Moves every tenant from one server to another as a single task, under a shared
 * server-modification lock. The source server is undeployed first; that step yields a
 * DeployedTenant list which the following steps use. The tenants are then added to the target as
 * Undeployed, and only those whose loaded source state was Deployed are redeployed there. Finally
 * the source's state entries are deleted and the per-tenant results are stored as indented JSON
 * task data. Each step writes through UpdateSingle, whose AfterLoad callback fills a
 * ServerForDeployment object from the loaded server entity.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using DBSchema;
using static DBSchema.Root;
using Newtonsoft.Json;
using ObjAccess;
using static ObjAccess.Root;
using TNT;
using TNT.Poco;
using Tenant = TNT.Tenant;
using Server = TNT.Server;
using DeployedServer = TNT.DeployedServer;
using ServerDeploymentState = TNT.Poco.ServerDeploymentState;
using Parameters = MelvoRa.Msx.Frontend.Webclient.Tasks.Parameters;

namespace MelvoRa.Msx.Frontend.Webclient.Servers.Tasks
{
    /// <summary>
    /// Runs the move as a task; the source and target servers are fixed at construction and read by
    /// every step in RunTask.
    /// </summary>
    public class MoveServerTask : TaskRunner
    {
        readonly Server _from;

        readonly Server _to;

        /// <summary>
        /// Related objects are taken from the source server's tenant states at construction time,
        /// so the task is linked to the tenants assigned when it was created.
        /// </summary>
        public MoveServerTask(
            Server from,
            Server to,
            string redirectUri,
            bool verbose,
            int waitTimeSeconds,
            ITasksService tasksService,
            User runAsUser)
            : base(
                new Parameters("Move server", TaskType.TNT_DeployServer, redirectUri, runAsUser)
                {
                    Verbose = verbose,
                    WaitTimeSeconds = waitTimeSeconds,
                    InitialRelatedObjects = CreateInitialRelatedObjects(from, to)
                },
                tasksService)
        {
            _from = @from;
            _to = to;
        }

        protected override void RunTask(
            Report report,
            TaskParameter taskParameter,
            ITasksService tasksService,
            IChangeLogService changeLogService,
            ILifetimeScope taskLifetimeScope)
        {
            var serverForDeploymentService = taskLifetimeScope.Resolve<IControllerServices<ServerForDeployment, Server>>();
            var tenantDeploymentService = taskLifetimeScope.Resolve<ITenantDeploymentService>();
            var dependencyManagerTnt = taskLifetimeScope.Resolve<ITenantDependencyManager>();

            // One timestamp is taken for the whole move, so the target's LastDeployment, each
            // redeployed state's LastDeployment and every DeployedServer record carry the same
            // date.
            var when = SellenorDateTime.Now;

            // The steps must run in this order: the target needs a state entry for each tenant
            // before it can be deployed, and the source entries are deleted only after the deploy
            // step.
            lock (ServerConfigLock.Lock_ServerModification)
            {
                report.Add($"Started moving tenants from server '{_from.DisplayName}' to server '{_to.DisplayName}'...");

                // Returns each source tenant with a flag telling whether it was deployed there,
                // which decides what DeployToTargetServer redeploys.
                UndeployFromSourceServer(_from, report, changeLogService, tenantDeploymentService, serverForDeploymentService,dependencyManagerTnt, out var tenants);

                // Tenants are passed without their flags here, because adding them to the target
                // does not depend on their former state.
                AddToTargetServer(_to, tenants.Select(t => t.Tenant), report, serverForDeploymentService, dependencyManagerTnt);

                DeployToTargetServer(_to, tenants, when, report, changeLogService, tenantDeploymentService, serverForDeploymentService,dependencyManagerTnt, out var deployedTenants);

                RemoveFromSourceServer(_from, report, tenantDeploymentService, serverForDeploymentService, dependencyManagerTnt);

                // The serialized DeployedServer list becomes the task's result data.
                FinishTaskData(Serialize(deployedTenants), report, tasksService);
            }
        }

        /// <summary>
        /// Lists both server IDs and then the IDs of the source's tenants; Distinct drops repeats,
        /// so if from and to are the same server its ID appears once.
        /// </summary>
        private static IEnumerable<string> CreateInitialRelatedObjects(Server from, Server to)
        {
            List<string> col = new List<string>()
            {
                from.GeminiID,
                to.GeminiID
            };

            col.AddRange(from.TenantStates.Select(ts => ts.Tenant.GeminiID));

            return col.Distinct();
        }

        /// <summary>
        /// Carries a tenant from the undeploy step to the deploy step, with NeedsDeployment true
        /// when its state on the source was Deployed.
        /// </summary>
        private sealed class DeployedTenant
        {
            public bool NeedsDeployment { get; set; }
            public Tenant Tenant { get; set; }
        }

        /// <summary>
        /// Undeploys all tenants from the server and records each state entry as Failed with its
        /// reason, or as Undeployed. It writes change log entries for the server and for each
        /// tenant. The same TenantsToMove instance goes to the undeploy call and then to
        /// MoveTenantQuarantineEntries, which runs last.
        /// </summary>
        private void UndeployFromSourceServer(
            Server server,
            IReport report,
            IChangeLogService changeLogService,
            ITenantDeploymentService tenantDeploymentService,
            IControllerServices<ServerForDeployment, Server> serverForDeploymentService,
            ITenantDependencyManager dependencyManagerTnt,
            out List<DeployedTenant> assignedTenants)
        {
            TenantsToMove tenantsToMove = new TenantsToMove();

            var res = tenantDeploymentService.UndeployTenantsFromServer(server, Array.Empty<long>(), true, tenantsToMove, report);

            List<DeployedTenant> myTenants = new List<DeployedTenant>();

            ServerForDeployment srvPoco = new ServerForDeployment() { IgnoreMissingLastModDate = true };

            // Tenants are gathered inside the callback and logged after UpdateSingle returns.
            List<Tenant> tenants4ChangeLog = new List<Tenant>();

            serverForDeploymentService.UpdateSingle(
                server.ObjectID,
                srvPoco,
                parameters =>
                {
                    parameters.AccessRight = AR_TNT_Server.MemberSchema.Deploy;

                    parameters.AfterLoad = e =>
                    {
                        // The list is replaced on each load, so the object holds one entry per
                        // state entry loaded in this call.
                        srvPoco.TenantStates = new List<ServerDeploymentState>();

                        foreach (var ts in e.TenantStates)
                        {
                            var tnt = ts.Tenant;

                            var deploymentReport = new ReportDelegate(report, $"'{tnt.DisplayName}' ");

                            ServerDeploymentState tsPoco = new ServerDeploymentState()
                            {
                                ID = ts.ObjectID,
                                IgnoreMissingLastModDate = true
                            };
                            srvPoco.TenantStates.Add(tsPoco);

                            // Failures are keyed by the state entry's ObjectID, not by the
                            // tenant's ID.
                            if (res.Failed.Keys.Contains(ts.ObjectID))
                            {
                                tsPoco.State = (long?)TNT.Root.DeploymentState.Failed;
                                tsPoco.FailReason = res.Failed[ts.ObjectID].FailReason;
                                deploymentReport.Add($"undeploy failed: {res.Failed[ts.ObjectID].FailReason}");
                            }
                            else
                            {
                                tsPoco.State = (long?)TNT.Root.DeploymentState.Undeployed;
                                tsPoco.FailReason = string.Empty;
                                deploymentReport.AddVerbose("undeployed");
                            }

                            // Every loaded tenant is added whatever the undeploy result, so
                            // tenants whose undeploy failed are still moved; the flag comes from
                            // the loaded state alone.
                            myTenants.Add(new DeployedTenant() { Tenant = tnt, NeedsDeployment = ts.State == (long)TNT.Root.DeploymentState.Deployed });

                            tenants4ChangeLog.Add(tnt);
                        }
                    };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies = { [Server.ClassSchema] = dependencyManagerTnt.ForSchema<Server>() }
                    };
                }
            );

            // The count is read from the server passed in, not from the entity loaded in the
            // callback. One tenant gives "Undeployed 1 tenant"; zero or two give "tenants".
            int tenantCount = server.TenantStates.Count;
            string ending = tenantCount == 1 ? "" : "s";
            changeLogService.AddGeneralChange(
                ChangeType.Update,
                $"Undeployed {tenantCount} tenant{ending}",
                server.Config.Identifier,
                new TokenRepresentationByServer(server)
            );

            foreach (var tnt in tenants4ChangeLog)
            {
                changeLogService.AddGeneralChange(
                    ChangeType.Update,
                    "Undeployed from server '" + server.DisplayName + "'",
                    tnt.Identifier,
                    new TokenRepresentationByTenant(tnt)
                );
            }

            assignedTenants = myTenants;

            tenantDeploymentService.MoveTenantQuarantineEntries(tenantsToMove, report);
        }

        /// <summary>
        /// Creates an Undeployed state entry on the target for each tenant it does not already
        /// hold, and records the old and new tenant lists in the server's change log data.
        /// </summary>
        private void AddToTargetServer(
            Server srv,
            IEnumerable<Tenant> tenants,
            IReport rep,
            IControllerServices<ServerForDeployment, Server> serverForDeploymentService,
            ITenantDependencyManager dependencyManagerTnt)
        {
            ServerForDeployment srvPoco = new ServerForDeployment() { IgnoreMissingLastModDate = true };

            serverForDeploymentService.UpdateSingle(
                srv.ObjectID,
                srvPoco,
                parameters =>
                {
                    parameters.AccessRight = AR_TNT_Server.MemberSchema.Deploy;

                    parameters.AfterLoad = e =>
                    {
                        var db = e.DBContext;

                        var tenantsAll = e.TenantStates.Select(ts => ts.Tenant).ToList();

                        // Starts as a copy of the current tenants so that it ends as the full new
                        // list. For example, if the target holds A and B and C are moved, the old
                        // list is [A] and the new one is [A, B, C].
                        List<Tenant> addedToServer = new List<Tenant>(tenantsAll);

                        foreach (var tenant in tenants)
                        {
                            var curReport = new ReportDelegate(rep, $"'{tenant.DisplayName}' ");

                            // Tenants are matched by Identifier, so a tenant already on the target
                            // is skipped and not given a second state entry.
                            var existing = e.TenantStates.FirstOrDefault(ts => ts.Tenant.Identifier == tenant.Identifier);

                            if (existing != null)
                            {
                                curReport.AddVerbose($"already assigned to server '{e.DisplayName}'");
                                continue;
                            }

                            // The new state entry is created in the loaded entity's context so
                            // that it is saved with this update.
                            var ts = Contexts.CreateInstance<TNT.ServerDeploymentState>(db);

                            ts.State = (long)TNT.Root.DeploymentState.Undeployed;
                            ts.Server = e;
                            ts.Tenant = tenant;

                            db.UpdateEntity(ts);

                            curReport.AddVerbose($"added to server '{e.DisplayName}'");

                            addedToServer.Add(ts.Tenant);
                        }

                        srvPoco.ChangeLogData.SetCustomRelationMulti(
                            Server.MemberSchema.TenantStates,
                            "Tenants",
                            tenantsAll.Select(t => t),
                            addedToServer.Select(t => t),
                            true
                        );
                    };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies = { [Server.ClassSchema] = dependencyManagerTnt.ForSchema<Server>() }
                    };
                    parameters.Bulk.Add(Tenant.ClassSchema, null);
                }
            );
        }

        /// <summary>
        /// Deploys the flagged tenants to the target and sets every moved tenant's state from the
        /// result. It builds a DeployedServer record for each moved tenant and for each unchanged
        /// tenant that is deployed, and writes change log entries; the records are returned for
        /// serialization.
        /// </summary>
        private void DeployToTargetServer(
            Server targetServer,
            IList<DeployedTenant> tenants,
            SellenorDateTime when,
            IReport rep,
            IChangeLogService changeLogService,
            ITenantDeploymentService tenantDeploymentService,
            IControllerServices<ServerForDeployment, Server> serverForDeploymentService,
            ITenantDependencyManager dependencyManagerTnt,
            out List<DeployedServer> deployedTenants)
        {
            // Result records are created in an in-memory context, separate from the context of the
            // server being updated.
            SellenorDBContext localCtx = SellenorDBDatabase.CreateMemoryContext();

            List<DeployedServer> myDeployed = new List<DeployedServer>();

            // Identifiers of the moved tenants; the target's other state entries are reported as
            // unchanged.
            var tenantIds = tenants.Select(t => t.Tenant.Identifier).ToList();

            var deployed = 0;

            var ignored = 0;

            var failed = 0;

            var tenantsToDeploy = tenants
                .Where(t => t.NeedsDeployment)
                .Select(t => t.Tenant)
                .ToList();

            DeploymentResult res;
            // When no moved tenant needs deploying, neither service call runs and a new
            // DeploymentResult is used, so the moved tenants take the "moved undeployed" branch.
            if (tenantsToDeploy.Count > 0)
            {
                tenantDeploymentService.MoveVacantTenantQuarantineEntries(tenantsToDeploy, targetServer, rep);

                res = tenantDeploymentService.DeployTenantsToServer(
                    targetServer,
                    tenantsToDeploy.Select(t => t.ObjectID)
                );
            }
            else
            {
                res = new DeploymentResult();
            }

            ServerForDeployment serverPoco = new ServerForDeployment()
            {
                IgnoreMissingLastModDate = true,
                LastDeployment = when.DateTime
            };

            List<Tenant> tenants4ChangeLog = new List<Tenant>();

            serverForDeploymentService.UpdateSingle(
                targetServer.ObjectID,
                serverPoco,
                parameters =>
                {
                    parameters.AccessRight = AR_TNT_Server.MemberSchema.Deploy;

                    parameters.AfterLoad = e =>
                    {
                        serverPoco.TenantStates = new List<ServerDeploymentState>();

                        foreach (var ts in e.TenantStates)
                        {
                            var tnt = ts.Tenant;

                            var deploymentReport = new ReportDelegate(rep, $"'{tnt.DisplayName}' ");

                            ServerDeploymentState tsPoco = new ServerDeploymentState()
                            {
                                ID = ts.ObjectID,
                                IgnoreMissingLastModDate = true
                            };
                            serverPoco.TenantStates.Add(tsPoco);

                            DeployedServer deployedTenant = Contexts.CreateInstance<DeployedServer>(localCtx);

                            deployedTenant.DeploymentDate = when;
                            deployedTenant.ServerName = targetServer.DisplayName;
                            deployedTenant.Tenant = tnt.DisplayName;
                            deployedTenant.TenantIdentifier = tnt.Identifier;
                            // A state entry for a tenant outside this move keeps its state; only
                            // its report line and, when it is Deployed, a result record come from
                            // it.
                            if (!tenantIds.Contains(tnt.Identifier))
                            {
                                // A state value other than these three throws. The lock in RunTask
                                // is released, and the following steps do not run.
                                switch (ts.State)
                                {
                                    case (long)TNT.Root.DeploymentState.Undeployed:
                                        ignored++;
                                        deploymentReport.Add("undeployed (unchanged)");
                                        break;
                                    case (long)TNT.Root.DeploymentState.Deployed:
                                        deployed++;
                                        deploymentReport.Add("deployed (unchanged)");
                                        deployedTenant.Result = "deployed";

                                        myDeployed.Add(deployedTenant);
                                        break;
                                    case (long)TNT.Root.DeploymentState.Failed:
                                        failed++;
                                        deploymentReport.Add("in failed state (unchanged)");
                                        break;
                                    default:
                                        throw new ExceptionNotImplemented($"Deployment state '{ts.State}' not implemented");
                                }
                            }
                            else
                            {
                                // A failure is looked up by the state entry's ObjectID, but a
                                // success is matched by the tenant's Identifier.
                                if (res.Failed.Keys.Contains(ts.ObjectID))
                                {
                                    failed++;

                                    tsPoco.State = (long?)TNT.Root.DeploymentState.Failed;
                                    tsPoco.FailReason = res.Failed[ts.ObjectID].FailReason;
                                    deploymentReport.Add($"deploy failed: {res.Failed[ts.ObjectID].FailReason}");
                                }
                                else if (res.Successful.Any(succ => succ.Identifier == tnt.Identifier))
                                {
                                    deployed++;

                                    tsPoco.LastDeployment = when.DateTime;
                                    tsPoco.State = (long?)TNT.Root.DeploymentState.Deployed;
                                    tsPoco.FailReason = string.Empty;
                                    deploymentReport.Add("moved deployed");
                                    deployedTenant.Result = "moved deployed";

                                    myDeployed.Add(deployedTenant);
                                }
                                else
                                {
                                    // A moved tenant in neither result, including each one that
                                    // did not need deploying, stays Undeployed but still gets a
                                    // result record.
                                    ignored++;
                                    deploymentReport.Add("moved undeployed");
                                    deployedTenant.Result = "moved undeployed";

                                    myDeployed.Add(deployedTenant);
                                }

                                // Only moved tenants get a per-tenant change log entry; unchanged
                                // ones are counted but not logged.
                                tenants4ChangeLog.Add(tnt);
                            }
                        }
                    };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies = { [Server.ClassSchema] = dependencyManagerTnt.ForSchema<Server>() }
                    };
                }
            );

            // The count includes unchanged tenants that were already deployed. Two redeployed plus
            // one already deployed gives "Deployed 3 tenants".
            string ending = deployed == 1 ? "" : "s";
            changeLogService.AddGeneralChange(
                ChangeType.Update,
                $"Deployed {deployed} tenant{ending}",
                targetServer.Config.Identifier,
                new TokenRepresentationByServer(targetServer)
            );

            foreach (var tnt in tenants4ChangeLog)
            {
                changeLogService.AddGeneralChange(
                    ChangeType.Update,
                    "Deployed to server '" + targetServer.DisplayName + "'",
                    tnt.Identifier,
                    new TokenRepresentationByTenant(tnt)
                );
            }

            deployedTenants = myDeployed;
        }

        /// <summary>
        /// Deletes every tenant state entry on the source server and records the tenant list going
        /// from all tenants to none. It then asks the deployment service to remove all tenants from
        /// the server's configuration.
        /// </summary>
        private void RemoveFromSourceServer(
            Server server,
            IReport report,
            ITenantDeploymentService tenantDeploymentService,
            IControllerServices<ServerForDeployment, Server> serverForDeploymentService,
            ITenantDependencyManager dependencyManagerTnt)
        {
            ServerForDeployment serverPoco = new ServerForDeployment() { IgnoreMissingLastModDate = true };

            serverForDeploymentService.UpdateSingle(
                server.ObjectID,
                serverPoco,
                parameters =>
                {
                    parameters.AccessRight = AR_TNT_Server.MemberSchema.Deploy;

                    parameters.AfterLoad = e =>
                    {
                        var db = e.DBContext;

                        // The list is taken before the deletions so the change log gets the full
                        // previous tenant list.
                        var tenantsAll = e.TenantStates.Select(ts => ts.Tenant).ToList();

                        foreach (var ts in e.TenantStates)
                        {
                            var tenant = ts.Tenant;

                            var curReport = new ReportDelegate(report, $"'{tenant.DisplayName}' ");

                            curReport.AddVerbose($"removed from server '{e.DisplayName}'");
                            db.DeleteEntity(ts);
                        }

                        serverPoco.ChangeLogData.SetCustomRelationMulti(
                            Server.MemberSchema.TenantStates,
                            "Tenants",
                            tenantsAll.Select(t => t),
                            new Tenant[0],
                            true
                        );
                    };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies = { [Server.ClassSchema] = dependencyManagerTnt.ForSchema<Server>() }
                    };
                }
            );

            // This runs after UpdateSingle has returned, so it follows the state deletions.
            tenantDeploymentService.RemoveAllTenantsFromServerConfig(server, report);
        }

        /// <summary>
        /// Converts the entities to POCO form and writes them as indented JSON through
        /// Newtonsoft.Json.
        /// </summary>
        private static string Serialize(IEnumerable<DeployedServer> col)
        {
            SellenorList<TNT.Poco.DeployedServer> list = PocoEntity.Import<TNT.Poco.DeployedServer, DeployedServer>(col, true)!;

            using (TextWriter tw = new StringWriter())
            {
                JsonSerializer jsonizer = JsonSerializer.Create();

                jsonizer.Formatting = Formatting.Indented;
                jsonizer.Serialize(tw, list);

                // The writer is flushed before the text is read so all output is included.
                tw.Flush();

                return tw.ToString();
            }
        }
    }
}
