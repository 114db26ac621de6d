using System;
using Autofac;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.SupportCollector;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Options;
using ObjAccess;

#nullable enable

namespace MelvoRa.Msx.Frontend.Webclient.Diagnostics;

/// <summary>
/// CompleteSupportCollectorTask class runs the complete support collector on-demand.
/// </summary>
public class CompleteSupportCollectorTask : TaskRunner
{
    /// <summary>
    /// CompleteSupportCollectorTask class constructor
    /// </summary>
    /// <param name="redirectUri">Request URL for redirect to task status</param>
    /// <param name="verbose">Verbose logging control</param>
    /// <param name="waitTime">Time to wait for complete support collection</param>
    /// <param name="tasksService">TasksService which is used to interact with</param>
    /// <param name="runAsUser">The user identity under which the task runs</param>
    public CompleteSupportCollectorTask(string redirectUri, bool verbose, int waitTime, ITasksService tasksService, User? runAsUser) : base(
        new Parameters("Run complete support collector", DBSchema.Root.TaskType.TNT_SupportCollector, redirectUri, runAsUser)
        {
            Verbose = verbose,
            WaitTimeSeconds = waitTime,
        },
        tasksService)
    {
    }

    #region TaskRunner implementation
    /// <summary>
    /// Represents single task operation. Description - see
    /// <see cref="TaskRunner.RunTask(Report, TaskParameter, ITasksService, IChangeLogService, ILifetimeScope)"/>
    /// </summary>
    protected override void RunTask(Report report, TaskParameter taskParameter, ITasksService tasksService, IChangeLogService changeLogService, ILifetimeScope taskLifetimeScope)
    {
        // Resolved from the task's own lifetime scope, so the service lives only as long as this
        // task.
        var supportCollectorService = taskLifetimeScope.Resolve<ISupportCollectorService>();

        report.Add("Started complete support collector task...");
        report.Add("Maschinename: '" + Environment.MachineName + "'; FQDN: '" + NetworkingHelper.GetServerFqdn() + "'");

        try
        {
            // Blocks the task thread until collection ends, because RunTask is synchronous.
            supportCollectorService.CollectCompleteAsync(report).GetAwaiter().GetResult();
            report.Add("Completed complete support collector task.");
        }
        catch (Exception ex)
        {
            // The failure is added to the report and the task is marked failed before the
            // exception is rethrown, so the report is kept even though the task throws.
            report.Add($"Support collector failed! Message: {ex.Message}");
            FinishFailedTaskData(null, report, tasksService);
            throw;
        }

        // Reached only on success; the failure path leaves through the rethrow.
        FinishTaskData(null, report, tasksService);
    }
    #endregion TaskRunner implementation
}
