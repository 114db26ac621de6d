/*
 * Runs a deployment over a list of servers, deploying each provisioned server's tenants and
 * recording the outcome. For each server it picks either the requested tenant IDs that are really
 * assigned to it or all assigned tenants, asks the tenant deployment service to deploy them, then
 * writes per-tenant states back through the controller service while counting deployed, ignored
 * and failed tenants. Per-tenant outcome records are kept in an in-memory context and serialized
 * as the task result. Tenants deployed in this run are gathered across servers so each gets one
 * changelog entry at the end. The report is pushed to the task service after each phase, and the
 * task is marked failed if any server was unprovisioned or had failed tenants.
 */
using Autofac;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using ObjAccess;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Servers.Tasks
{
    /// <summary>
    /// Deployment task named "Deploy server"; the constructor only forwards its arguments to the
    /// base class.
    /// </summary>
    public class DeployServerTask : DeploymentTask
    {
        public DeployServerTask(
            IList<ServerToDeploy> servers,
            string redirectUri,
            bool verbose,
            int waitTime,
            ITasksService tasksService,
            Authentication.User runAsUser)
            : base("Deploy server", servers, redirectUri, verbose, waitTime, tasksService, runAsUser) { }

        /// <summary>
        /// The outer counter failed counts servers, not tenants: a server adds one if it is
        /// unprovisioned or ends with at least one failed tenant. A server whose requested tenants
        /// are all unassigned is skipped without adding to it.
        /// </summary>
        protected override void RunTask(Report report, TaskParameter taskParameter, ITasksService tasksService, IChangeLogService changeLogService, ILifetimeScope taskLifetimeScope)
        {
            // Owns the DeployedServer records created in the AfterLoad callback; in this method
            // they are only gathered into applied and serialized at the end.
            var localCtx = SellenorDBDatabase.CreateMemoryContext();

            // Taken once so every outcome record, tenant state and the server's LastDeployment
            // carry the same timestamp.
            var start = SellenorDateTime.Now;
            var logger = taskLifetimeScope.Resolve<ILogger<DeployServerTask>>();
            var controllerServices = taskLifetimeScope.Resolve<IControllerServices<TNT.Poco.ServerForDeployment, TNT.Server>>();
            var deploymentTenantService = taskLifetimeScope.Resolve<ITenantDeploymentService>();
            // Gets one record for each tenant ending deployed (changed or unchanged) or
            // unprovisioned; failed and undeployed tenants get none.
            var applied = new SellenorDBCollection<TNT.DeployedServer>();
            // Collects tenants actually deployed in this run, with the server names they went to,
            // for the tenant changelogs after the loop.
            var movingTenants = new TenantsToMove();

            logger.LogInformation("Started deployment to {ServerCount} server(s)...", Servers.Count());
            int failed = 0;
            foreach (var serverToDeploy in Servers)
            {
                var server = serverToDeploy.Server;

                // Server and tenant states are stored as long values, so the enum members are cast
                // for comparison.
                if (server.State != (long)TNT.Root.ServerState.Provisioned)
                {
                    report.Add($"Server '{server.DisplayName}' is unprovisioned");
                    logger.LogWarning("Server '{ServerName}' is unprovisioned", server.DisplayName);
                    failed++;
                    continue;
                }

                report.Add($"Started deploying server '{server.DisplayName}'...");
                logger.LogInformation("Started deploying server '{ServerName}'...", server.DisplayName);
                var ignored = 0;
                var failedTenants = 0;
                var deployed = 0;
                var repSrv = new ReportDelegate(report, " * ");

                // An empty TenantIds list means all tenants assigned to the server.
                if (serverToDeploy.TenantIds.Count != 0)
                {
                    // Example: requested [1, 2, 3], server holds tenants 1 and 3, so found is [1,
                    // 3], the report names "2" as missing, and deployment continues with 1 and 3.
                    var foundTenantIds = server.TenantStates.Where(st => serverToDeploy.TenantIds.Contains(st.Tenant_RefID))
                        .Select(st => st.Tenant_RefID)
                        .ToList();

                    if (foundTenantIds.Count != serverToDeploy.TenantIds.Count)
                    {
                        var missingTenantIds = string.Join(", ", serverToDeploy.TenantIds.Except(foundTenantIds));

                        report.Add($"Tenant(s) with object ID(s) {missingTenantIds} not assigned to server");
                        logger.LogWarning("Tenant(s) with object ID(s) {MissingTenantsIds} are not assigned to server '{ServerName}'", missingTenantIds, server.DisplayName);

                        if (foundTenantIds.Count == 0)
                        {
                            report.Add("No tenant left for this server. Stopping deployment.");
                            logger.LogError("No tenant left for this server. Stopping deployment.");
                            continue;
                        }

                        var foundTenantsIds = string.Join(", ", foundTenantIds);

                        report.Add($"Continuing with object ID(s) {foundTenantsIds} ASSIGNED to server");
                        logger.LogWarning("Continuing with object ID(s) {FoundTenantsIds} ASSIGNED to server '{ServerName}'", foundTenantsIds, server.DisplayName);
                        // The list is rewritten in place so the tenant filter,
                        // DeployTenantsToServer and the AfterLoad checks all see only assigned
                        // IDs; this changes the caller's ServerToDeploy object.
                        serverToDeploy.TenantIds.Clear();
                        serverToDeploy.TenantIds.AddRange(foundTenantIds);
                    }
                }

                // This list feeds the quarantine call and the counts in messages; the per-tenant
                // work later walks the loaded entity's TenantStates instead.
                var tenants = server.TenantStates.Where(st => serverToDeploy.TenantIds.Count == 0 || serverToDeploy.TenantIds.Contains(st.Tenant_RefID))
                    .Select(st => st.Tenant)
                    .ToList();

                deploymentTenantService.MoveVacantTenantQuarantineEntries(tenants, server, repSrv);

                report.Add($"Deploying {tenants.Count} tenant(s) to server '{server.DisplayName}'...");
                // Pushes the report so far to the task service, making progress visible while the
                // task runs.
                UpdateTaskData(
                    report,
                    tasksService);
                logger.LogInformation("Deploying {TenantCount} tenant(s) to server '{ServerName}'...", tenants.Count, server.DisplayName);
                // Its Failed dictionary is keyed by the tenant deployment state's ObjectID and is
                // read inside AfterLoad to mark failures.
                var deployTenantsToServerResult = deploymentTenantService.DeployTenantsToServer(server, serverToDeploy.TenantIds);
                // Holds only the fields written back; its TenantStates are built in AfterLoad from
                // the loaded server entity.
                var srv = new TNT.Poco.ServerForDeployment
                {
                    IgnoreMissingLastModDate = true,
                    LastDeployment = start.DateTime
                };
                // Counts the selected tenants, not the successful ones; those are only known after
                // the update below.
                logger.LogInformation("{TenantCount} tenant(s) deployed to server '{ServerName}'.", tenants.Count, server.DisplayName);

                logger.LogInformation("Updating {TenantCount} tenant reference(s) to server '{ServerName}'...", tenants.Count, server.DisplayName);
                controllerServices.UpdateSingle(
                    server.ObjectID,
                    srv,
                    parameters =>
                    {
                        // The update requires the Deploy access right on the server.
                        parameters.AccessRight = AR_TNT_Server.MemberSchema.Deploy;
                        // The callback builds one state for every tenant state on the loaded
                        // server, including unselected ones. The counters ignored, failedTenants
                        // and deployed are captured by the closure and read after UpdateSingle
                        // returns.
                        parameters.AfterLoad = e =>
                        {
                            srv.TenantStates = new List<TNT.Poco.ServerDeploymentState>();
                            foreach (var tenantDeploymentState in e.TenantStates)
                            {
                                var tenant = tenantDeploymentState.Tenant;
                                var tenantName = $"'{tenant.DisplayName}'";
                                var repTenant = new ReportDelegate(repSrv, $"{tenantName} ");

                                // In the unchanged branches only ID and IgnoreMissingLastModDate
                                // are set on this state.
                                var state = new TNT.Poco.ServerDeploymentState
                                {
                                    ID = tenantDeploymentState.ObjectID,
                                    IgnoreMissingLastModDate = true
                                };
                                srv.TenantStates.Add(state);

                                var deploymentEntry = Contexts.CreateInstance<TNT.DeployedServer>(localCtx);
                                deploymentEntry.DeploymentDate = start;
                                deploymentEntry.ServerName = server.DisplayName;
                                deploymentEntry.Tenant = tenant.DisplayName;
                                deploymentEntry.TenantIdentifier = tenant.Identifier;

                                // In a selective run, tenants not requested are left as they are
                                // and only counted. Example: requested [1], server holds 1 and 2
                                // with 2 Deployed, so 2 counts as deployed (unchanged), gets a
                                // record, but is not added to movingTenants.
                                if (serverToDeploy.TenantIds.Count > 0 &&
                                    !serverToDeploy.TenantIds.Contains(tenantDeploymentState.Tenant_RefID))
                                {
                                    switch (tenantDeploymentState.State)
                                    {
                                        case (long)TNT.Root.DeploymentState.Undeployed:
                                            ignored++;
                                            repTenant.Add("undeployed (unchanged)");
                                            logger.LogDebug("{Prefix} undeployed (unchanged)", tenantName);
                                            break;

                                        case (long)TNT.Root.DeploymentState.Failed:
                                            failedTenants++;
                                            repTenant.Add("in failed state (unchanged)");
                                            logger.LogWarning("{Prefix} in failed state (unchanged)", tenantName);
                                            break;

                                        case (long)TNT.Root.DeploymentState.Deployed:
                                            deployed++;
                                            repTenant.AddVerbose("deployed (unchanged)");
                                            logger.LogDebug("{Prefix} deployed (unchanged)", tenantName);
                                            deploymentEntry.Result = "deployed";
                                            applied.Add(deploymentEntry);
                                            break;

                                        // Any other stored state value throws
                                        // ExceptionNotImplemented from inside the callback.
                                        default:
                                            throw new ExceptionNotImplemented($"Deployment state '{tenantDeploymentState.State}' not implemented");
                                    }
                                }
                                else
                                {
                                    // A reported deploy failure is checked first, so it wins even
                                    // if the tenant is also unprovisioned.
                                    if (deployTenantsToServerResult.Failed.Keys.Contains(tenantDeploymentState.ObjectID))
                                    {
                                        failedTenants++;
                                        var reason = deployTenantsToServerResult.Failed[tenantDeploymentState.ObjectID].FailReason;
                                        state.State = (long)TNT.Root.DeploymentState.Failed;
                                        state.FailReason = reason;
                                        repTenant.Add($"deploy failed: {reason}");
                                        logger.LogWarning("{Prefix} deploy failed: {Reason}", tenantName, reason);
                                    }
                                    else if (tenant.State != (long)TNT.Root.TenantState.Provisioned)
                                    {
                                        ignored++;
                                        repTenant.Add("unprovisioned (unchanged)");
                                        logger.LogDebug("{Prefix} unprovisioned (unchanged)", tenantName);
                                        deploymentEntry.Result = "unprovisioned";
                                        applied.Add(deploymentEntry);
                                    }
                                    else
                                    {
                                        // Only this branch sets LastDeployment, clears FailReason
                                        // and adds the tenant to movingTenants.
                                        deployed++;
                                        state.LastDeployment = start.DateTime;
                                        state.State = (long)TNT.Root.DeploymentState.Deployed;
                                        state.FailReason = string.Empty;
                                        repTenant.Add("deployed");
                                        logger.LogDebug("{Prefix} deployed", tenantName);

                                        deploymentEntry.Result = "deployed";
                                        applied.Add(deploymentEntry);
                                        // Uses ServerName, whereas the report and outcome records
                                        // use DisplayName.
                                        movingTenants.Add(tenant, server.ServerName);
                                    }
                                }
                            }
                        };
                    });

                logger.LogInformation("Updating {TenantCount} tenant reference(s) to server '{ServerName}' done.", tenants.Count, server.DisplayName);
                UpdateTaskData(
                    report,
                    tasksService);

                // Marks the task finished for this server's GeminiID.
                FinishedTaskFor(
                    server.GeminiID,
                    report,
                    tasksService);
                logger.LogInformation("Deploying tenants to server '{ServerName}' done.", server.DisplayName);

                // Example: failedTenants = 1 gives "ignored 1 failed tenant.", 2 gives "2 failed
                // tenants."; either way the server counts once toward failed.
                if (failedTenants != 0)
                {
                    report.Add($"Server '{server.DisplayName}' ignored {failedTenants} failed tenant{(failedTenants == 1 ? "" : "s")}.");
                    logger.LogWarning("Server '{ServerName}' ignored {FailedCount}, failed tenant(s)", server.DisplayName, failedTenants);
                    failed++;
                }

                // The deployed count includes tenants counted as deployed (unchanged), not only
                // those deployed in this run.
                changeLogService.AddGeneralChange(ChangeType.Deploy, $"Deployed {deployed} tenant(s)", server.Config.Identifier, new TokenRepresentationByServer(server));

                LogAndAddReportOfServerResult(report, deployed, ignored, server, logger);
                UpdateTaskData(
                    report,
                    tasksService);
            }
            
            // Servers.Count includes unprovisioned and skipped servers.
            report.Add($"Finished deployment to {Servers.Count()} server(s)...");
            logger.LogInformation("Finished deployment to {ServerCount} server(s)...", Servers.Count());

            report.Add($"Adding deployment information to {movingTenants.Count()} tenant changelog(s)...");
            UpdateTaskData(
                report,
                tasksService);
            logger.LogInformation("Adding deployment information to {TenantCount} tenant changelog(s)...", movingTenants.Count());

            // Marks the task finished for every tenant deployed in this run.
            FinishedTaskFor(
                movingTenants.Select(t => t.Tenant.GeminiID),
                report,
                tasksService);

            foreach (var movingTenant in movingTenants)
            {
                // One entry per tenant. Example: a tenant deployed to two servers in this run gets
                // "Deployed to 2 server(s)".
                changeLogService.AddGeneralChange(ChangeType.Deploy, $"Deployed to {movingTenant.ServerNames.Count} server(s)", movingTenant.Tenant.Identifier, new TokenRepresentationByTenant(movingTenant.Tenant));
            }

            report.Add($"Deployment information added to {movingTenants.Count()} tenant changelog(s).");
            logger.LogInformation("Deployment information added to {TenantCount} tenant changelog(s).", movingTenants.Count());

            // Result data and the final report are written before any failure status is set below.
            FinishTaskData(
                Serialize(applied),
                report,
                tasksService);

            if (failed != 0)
            {
                // Example: failed = 1 gives "1 server failed deployment (partially)", failed = 3
                // gives "3 servers ...".
                tasksService.SetFailed(TaskIdentifier, $"{failed} server{(failed != 1 ? "s" : "")} failed deployment (partially)");
                logger.LogWarning("{FailedServerCount} server(s) failed deployment (partially)", failed);
            }

            logger.LogInformation("Deployment task finished");
        }

        /// <summary>
        /// Picks one of three summary messages. Failed tenants are in neither deployed nor ignored.
        /// Example: 5 tenant states, 3 deployed, 1 ignored gives "deployed using 3 of 5 tenant(s)
        /// (1 ignored)". A server whose tenants all failed gets the "without tenants" message.
        /// </summary>
        private static void LogAndAddReportOfServerResult(
            Report report,
            int deployed,
            int ignored,
            TNT.Server server,
            ILogger<DeployServerTask> logger
        )
        {
            if (deployed != 0 || ignored != 0)
            {
                // "(all)" is used only when every tenant state on the server counted as deployed,
                // changed or unchanged.
                if (deployed == server.TenantStates.Count)
                {
                    report.Add($"Server '{server.DisplayName}' was deployed using {deployed} tenant(s) (all).");
                    logger.LogInformation("Server '{ServerName}' was deployed using {TenantCount} tenant(s) (all)", server.DisplayName, deployed);
                }
                else
                {
                    report.Add($"Server '{server.DisplayName}' was deployed using {deployed} of {server.TenantStates.Count} tenant(s) ({ignored} ignored).");
                    logger.LogInformation("Server '{ServerName}' was deployed using {TenantCount} tenant(s) ({IgnoredCount} ignored)", server.DisplayName, deployed, ignored);
                }
            }
            else
            {
                report.Add($"Server '{server.DisplayName}' was deployed without tenants.");
                logger.LogInformation("Server '{ServerName}' was deployed without tenants", server.DisplayName);
            }
        }
    }
}
