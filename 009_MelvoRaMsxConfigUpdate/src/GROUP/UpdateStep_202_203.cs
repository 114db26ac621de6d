using System;
using System.Linq;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP {
  /// <summary>
  /// Moves configurations from 20.2 to 20.3 by resetting the processing history limits.
  /// </summary>
  internal class UpdateStep_202_203 : UpdateStep {
    internal UpdateStep_202_203(ConfigurationInstance ciCurrentConfig, IReport Report)
      : base(ciCurrentConfig, new Version(20, 2, 0, 0), new Version(20, 3, 0, 0), Report) {
    }

    internal override void DoUpdate(Import imp) {
      this.UpdateProcessingLogConfig(imp);
    }

    private void UpdateProcessingLogConfig(Import imp) {
      // Master configurations are skipped, so only single, tenant and server configurations get
      // the new limits.
      if (!(_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsTenantConfigType() || _ciCurrentConfig.IsServerConfigType()))
        return;

      // Both limits are copied from ToolDomain 1 in the reference configuration onto ToolDomain 1
      // in the current one.
      imp.OverwriteSchemaElementData<TC.ToolDomain>(TC.ToolDomain.MemberSchema.ProcHistMaxCount, 1, 1);
      imp.OverwriteSchemaElementData<TC.ToolDomain>(TC.ToolDomain.MemberSchema.ProcHistMaxHours, 1, 1);
    }

    internal static bool Bugfix20604(Import imp, IReport report) {
      return Bugfix20604(imp.CurrentConfigContext, report);
    }

    /// <summary>
    /// Renumbers the non-negative priorities inside each chain as 1, 2, 3 and so on, in their
    /// current priority order. For example, priorities 5, 9, 12 become 1, 2, 3. Returns whether any
    /// entity changed.
    /// </summary>
    internal static bool Bugfix20604(SellenorDBContext ctx, IReport report) {
      // In this issue the Priority is recalculated.
      //
      // VIS-3773: We're not allowed to tamper with server configurations. Also server configurations
      //           can't be updated.
      if (TenantServices.IsServerConfigType(ctx))
        return false;
      SellenorDBCollection<TC.ChainBase> chains;
      ctx.LoadEntities(out chains); // Tenant has no selector
      foreach (TC.ChainBase chain in chains) {
        SellenorDBCollection<TC.JobBase> jobs = chain.Jobs;
        GetSortByPriority().Sort(jobs.EntityCollection); // Sorting the SellenorDBEntityContainer changes priorities, as ID order does not match.
        int i = 1;
        // Negative priorities, such as -1 on template jobs, are kept and are not counted, so
        // numbering stays continuous among the real jobs.
        foreach (TC.JobBase job in jobs.Where(job => job.Priority >= 0)) {
          // preserve change tracking status of 'job', as inconsistencies with reference config might
          // leave it in a changed state
          using (new SellenorDBEntity.KeepValueIfUnchanged(job))
            job.Priority = i;
          ++i;
        }
      }
      return ctx.HasChangedEntities();
    }

    /// <summary>
    /// Sorts by Priority, with the true flag taken as ascending.
    /// </summary>
    private static SellenorDBSort GetSortByPriority() {
      SellenorDBSort sort = new SellenorDBSort();
      sort.AddSortNode(SellenorDBSort.S(TC.JobBase.MemberSchema.Priority, true));
      return sort;
    }
  }
}
