using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using MelvoRa.Msx.Config.BusinessLogic;
using System;
using System.Collections.Generic;
using System.Linq;


namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    class UpdateStep_242_243 : UpdateStep
    {
        internal UpdateStep_242_243(ConfigurationInstance ciCurrentConfig, IReport report)
            : base(ciCurrentConfig, new Version(24, 2, 0, 0), new Version(24, 3, 0, 0), report)
        {

        }

        internal override void DoUpdate(Import imp)
        {
            // Any other configuration type passes through this step unchanged.
            if (_ciCurrentConfig.IsSingleConfig ||
                _ciCurrentConfig.IsMasterConfigType() ||
                _ciCurrentConfig.IsTenantConfigType())
            {
                // The removal writes its messages into this new Report, which is local to this
                // call.
                Report rpt = new Report();
                RemoveConnectJobsAndEngines(imp, rpt);
            }
        }

        /// <summary>
        /// Remove all connect jobs and engines with dependencies.
        /// SharePoint, connections and workflow connect is remove completely.
        /// </summary>
        /// <param name="context">The DB context.</param>
        /// <param name="report">The report.</param>
        internal static bool RemoveConnectJobsAndEngines(SellenorDBContext context, IReport report)
        {
            // One dependency manager is created here and reused by all six removal loops below.
            DependencyManager dep = new DependencyManager(new DependencyManagerOptions() { MaxConditionsNesting = 99 });

            var sp_jobs = context.LoadEntities<TC.JobSharePoint>();
            // The count is taken from the loaded list before any removal, so it reports how many
            // entities were found, not how many dependents went with them.
            report.Add($"Removing {sp_jobs.Count} connect sharepoint job(s) (including dependencies)");
            foreach (TC.JobSharePoint spj in sp_jobs)
            {
                ((ObjectDependencies)dep).RemoveWithDependencies(spj, false);
            }

            var sp_engines = context.LoadEntities<TC.EPSharePoint>();
            report.Add($"Removing {sp_engines.Count} connect sharepoint engine(s) (including dependencies)");
            foreach (TC.EPSharePoint spe in sp_engines)
            {
                ((ObjectDependencies)dep).RemoveWithDependencies(spe, false);
            }

            var conn_jobs = context.LoadEntities<TC.JobConnections>();
            report.Add($"Removing {conn_jobs.Count} connect connections job(s) (including dependencies)");
            foreach (TC.JobConnections cc in conn_jobs)
            {
                ((ObjectDependencies)dep).RemoveWithDependencies(cc, false);
            }

            var conn_engines = context.LoadEntities<TC.EPConnections>();
            report.Add($"Removing {conn_engines.Count} connect connections engine(s) (including dependencies)");
            foreach (TC.EPConnections ep in conn_engines)
            {
                ((ObjectDependencies)dep).RemoveWithDependencies(ep, false);
            }

            var cwf_jobs = context.LoadEntities<TC.JobConnectWorkflow>();
            report.Add($"Removing {cwf_jobs.Count} connect workflow job(s) (including dependencies)");
            foreach (TC.JobConnectWorkflow cj in cwf_jobs)
            {
                ((ObjectDependencies)dep).RemoveWithDependencies(cj, false);
            }

            var cwf_engines = context.LoadEntities<TC.EPWorkflow>();
            report.Add($"Removing {cwf_engines.Count} connection workflow engine(s) (including dependencies)");
            foreach (TC.EPWorkflow cwf in cwf_engines)
            {
                ((ObjectDependencies)dep).RemoveWithDependencies(cwf, false);
            }

            // Templates are matched by these fixed IDs; an ID with no matching template is simply
            // skipped.
            var notificationIds = new List<long>
            {
                -77L,
                -78L,
                -89L,
                -90L,
            };
            // Where is lazy, so the filter is applied while the foreach below enumerates.
            var notifications = context.LoadEntities<TC.NotificationTPL>().Where(n => notificationIds.Contains(n.ID));
            // This message names all four IDs whether or not each one exists.
            report.Add("Removing connect notification template(s) with ids -77, -78, -89, -90.");
            foreach (TC.NotificationTPL tpl in notifications)
            {
                context.DeleteEntity(tpl);
            }

            // Returns true in every case, even when nothing was found to remove.
            return true;
        }

        internal static bool RemoveConnectJobsAndEngines(Import imp, IReport report)
        {
            return RemoveConnectJobsAndEngines(imp.CurrentConfigContext, report);
        }
    }
}
