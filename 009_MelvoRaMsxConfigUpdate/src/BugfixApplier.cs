/*
 * Runs each registered bugfix step that the current configuration has not yet recorded as applied,
 * and records each one right after it runs. The applied markers live as config tags in the
 * configuration context, so a later run skips fixes that were already recorded.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.ConfigUpdate
{
    internal sealed class BugfixApplier
    {
        private readonly ConfigurationInstance _ciCurrentConfig;
        private readonly IReadOnlyDictionary<string, UpdateStep.Bugfix> _bugFixes;
        private readonly IReport _report;

        internal BugfixApplier(ConfigurationInstance ciCurrentConfig, IReadOnlyDictionary<string, UpdateStep.Bugfix> bugFixes, IReport report)
        {
            _ciCurrentConfig = ciCurrentConfig ?? throw new ArgumentNullException(nameof(ciCurrentConfig));
            _bugFixes = bugFixes ?? throw new ArgumentNullException(nameof(bugFixes));
            _report = report ?? throw new ArgumentNullException(nameof(report));
        }

        /// <summary>
        /// A fix is recorded only after its delegate returns, so if one throws, it and every later
        /// fix stay pending for the next run.
        /// </summary>
        internal void ApplyBugfixes(Import imp)
        {
            foreach (var bug in GetPendingBugfixes())
            {
                bug.Value(imp, _report);
                CfgHelper.SaveAppliedBugfixes(_ciCurrentConfig.Context, bug.Key);
            }
        }

        private IEnumerable<KeyValuePair<string, UpdateStep.Bugfix>> GetPendingBugfixes()
        {
            return _bugFixes.Where(p => !CfgHelper.IsBugfixAlreadyApplied(_ciCurrentConfig.Context, p.Key));
        }
    }
}
