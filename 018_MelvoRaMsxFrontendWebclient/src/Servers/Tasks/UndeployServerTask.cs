/*
 * Undeploys requested tenants from each listed server, holding a shared server-modification lock
 * while doing so. For each server, it first checks that the requested tenant IDs are assigned to
 * that server, then asks the tenant deployment service to undeploy them. It then rewrites every
 * tenant state of the server through an AfterLoad callback of controllerServices.UpdateSingle.
 * Counters filled in that callback drive the per-server report and change log. After all servers
 * are handled, tenantsToMove, which is collected over the whole run, drives the tenant change logs
 * and the quarantine move. Tenants that stay deployed are serialized as task data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using ObjAccess;
using TNT.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Servers.Tasks
{
    public class UndeployServerTask : DeploymentTask
    {
        public UndeployServerTask(IList<ServerToDeploy>                 servers,
                                  string                               redirectUri,
                                  bool                                 verbose,
                                  int                                  waitTime,
                                  ITasksService                        tasksService,
                                  Authentication.User                  runAsUser
                                 )
            : base("Undeploy server", servers, redirectUri, verbose, waitTime, tasksService, runAsUser)
        {
        }


        /// <summary>
        /// Failures are counted per server rather than thrown, so one failing server does not stop
        /// the servers after it in the list.
        /// </summary>
        protected override void RunTask(Report                report,
                                        TaskParameter         taskParameter,
                                        ITasksService         tasksService,
                                        IChangeLogService     changeLogService,
                                        ILifetimeScope        taskLifetimeScope
                                       )
        {
            // These services come from the task's own lifetime scope, not from the constructor.
            IControllerServices<ServerForDeployment, TNT.Server>   controllerServices   = taskLifetimeScope.Resolve<IControllerServices<ServerForDeployment, TNT.Server>>();
            ITenantDeploymentService                               tenantDeploymentSvc  = taskLifetimeScope.Resolve<ITenantDeploymentService>();
            // The in-memory context only serves as the factory for DeployedServer records. These
            // records are gathered in applied and serialized into the task data at the end.
            SellenorDBContext                                           localCtx             = SellenorDBDatabase.CreateMemoryContext();
            SellenorDBCollection<TNT.DeployedServer>                    applied              = new ();
            // A single tenantsToMove instance is passed to every UndeployTenantsFromServer call
            // and is read only after the loop.
            TenantsToMove                                          tenantsToMove        = new ();

            // The time is taken once, so every DeployedServer record from this run gets the same
            // DeploymentDate.
            SellenorDateTime start = SellenorDateTime.Now;
            // This counts servers, not tenants, and each server adds at most one: either from the
            // missing-tenant check or from the failed-tenant check below.
            int         failedCount = 0;

            foreach (ServerToDeploy serverToUndeploy in Servers)
            {
                TNT.Server server = serverToUndeploy.Server;
                report.Add($"Started undeploying server '{server.DisplayName}'...");

                int kept = 0;           // Tenants kept (already state deployed)
                int failed = 0;         // Tenants in failed state
                // removed counts only tenants undeployed in this run, while undeployed also
                // includes tenants that were already undeployed and left unchanged.
                int removed = 0;
                int undeployed = 0;     // Tenants in undeployed state

                // Validation, the undeploy call and the state update all run under this lock, so
                // other code locking the same object cannot modify the server in between.
                lock (ServerConfigLock.Lock_ServerModification)
                {
                    ReportDelegate repSrv = new(report, " * ");

                    // An empty TenantIds list skips this check and means every tenant of the
                    // server is targeted. Otherwise each requested ID must match an assigned
                    // tenant state; for example, a request for {1,2,3} on a server holding tenants
                    // 1 and 3 yields 2 matches out of 3 and fails.
                    if ((serverToUndeploy.TenantIds.Count > 0) && (server.TenantStates.Where(st => serverToUndeploy.TenantIds.Contains(st.Tenant_RefID)).Select(st => st.Tenant_RefID).ToList().Count != serverToUndeploy.TenantIds.Count))
                    {
                        List<long> missing  = serverToUndeploy.TenantIds.Except(server.TenantStates.Where(st => serverToUndeploy.TenantIds.Contains(st.Tenant_RefID)).Select(st => st.Tenant_RefID).ToList()).ToList();
                        string notfound = String.Join(", ", missing);
                        // This gives the plural form, so one missing ID reads "Tenant with object
                        // ID 2" and two read "Tenants with object IDs 2, 5".
                        string s        = missing.Count != 1 ? "s" : String.Empty;
                        report.Add($"Tenant{s} with object ID{s} {notfound} not assigned to server");
                        // This server counts as failed and is skipped. Later servers are still
                        // processed, and this server gets no summary or change log. Tenant
                        // logs, the quarantine move and the task data still run after the loop.
                        failedCount++;
                        continue;
                    }
                    else
                    {
                        // Called with ignoreFailingSendconfig: false. Its Failed map, keyed by tenant state
                        // ObjectID, decides below which tenants are marked failed.
                        DeploymentResult res = tenantDeploymentSvc.UndeployTenantsFromServer(server, serverToUndeploy.TenantIds, false, tenantsToMove, report);

                        // srv carries only the rebuilt tenant state list that AfterLoad produces;
                        // it is sent as the update for the server loaded by ObjectID.
                        ServerForDeployment srv = new ServerForDeployment { IgnoreMissingLastModDate = true };
                        // The update requires the Deploy access right. The kept, failed, removed
                        // and undeployed counters and the applied records are only filled inside
                        // the AfterLoad callback.
                        controllerServices.UpdateSingle(server.ObjectID,
                                                        srv,
                                                        parameters =>
                                                        {
                                                            parameters.AccessRight = AR_TNT_Server.MemberSchema.Deploy;

                                                            parameters.AfterLoad = e =>
                                                                                   {
                                                                                       // Every loaded tenant state is added, including
                                                                                       // unchanged ones. Those unchanged states carry only
                                                                                       // their ID, and State and FailReason are set only
                                                                                       // for targeted tenants.
                                                                                       srv.TenantStates = new List<ServerDeploymentState>();

                                                                                       // Add all tenants to new collection.

                                                                                       foreach (TNT.ServerDeploymentState st in e.TenantStates)
                                                                                       {
                                                                                           // Tenant messages go through repSrv with the
                                                                                           // tenant's display name added.
                                                                                           ReportDelegate repTenant = new (repSrv, $"'{st.Tenant.DisplayName}' ");
                                                                                           ServerDeploymentState st2 = new ()
                                                                                                                       {
                                                                                                                             ID = st.ObjectID,
                                                                                                                             IgnoreMissingLastModDate = true,
                                                                                                                       };

                                                                                           srv.TenantStates.Add(st2);

                                                                                           // These are tenants that exist on the server but
                                                                                           // were not requested. Their state is only counted
                                                                                           // and reported, never changed.
                                                                                           if ((serverToUndeploy.TenantIds.Count > 0) && (serverToUndeploy.TenantIds.Contains(st.Tenant_RefID) == false))
                                                                                           {
                                                                                               switch (st.State)
                                                                                               {
                                                                                                   case (long)TNT.Root.DeploymentState.Deployed:
                                                                                                       kept++;
                                                                                                       repTenant.AddVerbose("deployed (unchanged)");

                                                                                                       // Tenants that stay deployed become DeployedServer
                                                                                                       // records. These records end up in the task data
                                                                                                       // written by FinishTaskData.
                                                                                                       TNT.DeployedServer ds = Contexts.CreateInstance<TNT.DeployedServer>(localCtx);

                                                                                                       ds.DeploymentDate  = start;
                                                                                                       ds.ServerName      = server.DisplayName;
                                                                                                       ds.Tenant          = st.Tenant.DisplayName;
                                                                                                       ds.TenantIdentifier= st.Tenant.Identifier;

                                                                                                       applied.Add(ds);
                                                                                                       break;

                                                                                                   case (long)TNT.Root.DeploymentState.Undeployed:
                                                                                                       undeployed++;
                                                                                                       repTenant.AddVerbose("undeployed (unchanged)");
                                                                                                       break;

                                                                                                   case (long)TNT.Root.DeploymentState.Failed:
                                                                                                       failed++;
                                                                                                       repTenant.AddVerbose("in failed state (unchanged)");
                                                                                                       break;

                                                                                                   default:
                                                                                                       // Internal error. The all possible TNT.Root.DeploymentState enum type values should be handled above.
                                                                                                       throw new ExceptionNotImplemented($"Deployment state '{st.State.ToString()}' not implemented");
                                                                                               }
                                                                                           }
                                                                                           else if (res.Failed.Keys.Contains(st.ObjectID))
                                                                                           {
                                                                                               failed++;

                                                                                               st2.State       = (long)TNT.Root.DeploymentState.Failed;
                                                                                               st2.FailReason  = res.Failed[st.ObjectID].FailReason;

                                                                                               repTenant.Add($"undeploy failed: {res.Failed[st.ObjectID].FailReason}");
                                                                                           }
                                                                                           else
                                                                                           {
                                                                                               // A successful undeploy raises both removed and
                                                                                               // undeployed.
                                                                                               removed++;
                                                                                               undeployed++;

                                                                                               st2.State       = (long)TNT.Root.DeploymentState.Undeployed;
                                                                                               st2.FailReason  = String.Empty;

                                                                                               repTenant.AddVerbose("undeployed");
                                                                                           }
                                                                                       }
                                                                                   };
                                                        });
                    }
                }

                // failed also includes tenants that were not requested but were already in the
                // failed state, so such a server is counted as failed even if nothing failed in
                // this run.
                if (failed > 0)
                {
                    report.Add($"Server '{server.DisplayName}' has {failed} tenant{(failed == 1 ? "" : "s")} in failed state.");
                    failedCount++;
                }

                string sundeploy = undeployed == 1 ? "" : "s";
                // The logged count includes tenants that were already undeployed; for example, one
                // new and one existing undeployed tenant give "Undeployed 2 tenants".
                changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Undeploy, $"Undeployed {undeployed} tenant{sundeploy}", server.Config.Identifier, new TokenRepresentationByServer(server));

                // For example, a server with tenants A, B and C, a request for A, B deployed and C
                // undeployed gives kept 1 and undeployed 2. This produces "deployed using 1 tenant
                // (2 undeployed)".
                if (kept > 0)
                {
                    string all = kept == server.TenantStates.Count ? "all, " : "";
                    report.Add($"Server '{server.DisplayName}' was deployed using {kept} tenant{(kept == 1 ? "" : "s")} ({all}{undeployed} undeployed).");
                }
                else if (undeployed == server.TenantStates.Count)
                {
                    report.Add($"Server '{server.DisplayName}' was deployed without tenants.");
                }
                else
                {
                    report.Add($"Server '{server.DisplayName}' was deployed without tenants ({removed} of {server.TenantStates.Count} removed).");
                }
            }

            // This writes one change log entry per tenant, counting the servers it left during
            // this whole task.
            foreach (ServersPerTenant serversPerTenant in tenantsToMove)
            {
                string s = serversPerTenant.ServerNames.Count == 1 ? "" : "s";
                changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Undeploy, $"Undeployed from {serversPerTenant.ServerNames.Count} server{s}", serversPerTenant.Tenant.Identifier, new TokenRepresentationByTenant(serversPerTenant.Tenant));
            }

            tenantDeploymentSvc.MoveTenantQuarantineEntries(tenantsToMove, report);

            // Task data is written before the failure status, so a task that failed partly still
            // carries the records of tenants that stayed deployed.
            FinishTaskData(Serialize(applied), report, tasksService);
            if (failedCount > 0)
            {
                // For example, a failedCount of 2 produces the message "2 servers failed
                // undeployment (partially)".
                tasksService.SetFailed(TaskIdentifier, $"{failedCount} server{(failedCount != 1 ? "s" : "")} failed undeployment (partially)");
            }
        }
    }
}
