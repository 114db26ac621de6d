/*
 * Base for one versioned update step. A subclass implements DoUpdate, and the base decides from
 * the current configuration's version whether the step applies and then stamps the new version. It
 * also holds per-step bugfixes keyed by identifier, each run once and recorded in the
 * configuration context so it is not repeated.
 */
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Application;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using MelvoRa.Msx.ConfigUpdate.Support;
using System;
using Version = System.Version;
using System.Collections.Generic;
using System.Linq;


namespace MelvoRa.Msx.ConfigUpdate
{
    internal abstract class UpdateStep
    {
        protected IReport _report = null;
        protected ConfigurationInstance _ciCurrentConfig = null;

        internal abstract void DoUpdate(Import imp);

        internal delegate void Bugfix(Import imp, IReport report);

        internal UpdateStep(ConfigurationInstance ciCurrentConfig, Version versionFrom, Version versionTo, IReport Report)
        {
            _ciCurrentConfig = ciCurrentConfig;
            VersionFrom = versionFrom;
            VersionTo = versionTo;
            _report = Report;
        }

        internal Version VersionFrom { get; }
        internal Version VersionTo { get; }

        protected ConfigINI _registry = new ConfigINI();

        protected Dictionary<string, UpdateStep.Bugfix> _BugFixes = new Dictionary<string, Bugfix>();

        internal virtual bool AnyBugfixesToApply()
        {
            // True when at least one registered bugfix is not yet recorded as applied in the
            // current context.
            return (_BugFixes.Count > 0) &&
                    _BugFixes.Any(p => !CfgHelper.IsBugfixAlreadyApplied(_ciCurrentConfig.Context, p.Key));
        }

        internal virtual void ApplyBugFix(Import imp)
        {
            foreach (KeyValuePair<string, Bugfix> kvp in _BugFixes)
            {
                // A fix is recorded only after it returns, so a fix that throws stays unrecorded
                // and the remaining fixes are not reached.
                if (!CfgHelper.IsBugfixAlreadyApplied(_ciCurrentConfig.Context, kvp.Key))
                {
                    kvp.Value(imp, _report);
                    CfgHelper.SaveAppliedBugfixes(_ciCurrentConfig.Context, kvp.Key);
                }
            }
        }

        internal void DebugWrite(string message)
        {
            Tools.DebugWrite($"UdpateStep {VersionFrom}->{VersionTo}: {message} ", _report);
        }

        internal bool Perform(Import imp, bool force)
        {
            if (force)
            {
                // run update
                DoUpdate(imp);
                UpdateVersionInfo();
            }

            // Check, if update must be applied
            if ((_ciCurrentConfig.VersionConfig.CompareTo(VersionFrom) >= 0) &&
                (_ciCurrentConfig.VersionConfig.CompareTo(VersionTo) < 0))
            {
                // run update
                DoUpdate(imp);
                UpdateVersionInfo();
            }
            return true;
        }

        private void UpdateVersionInfo()
        {
            _ciCurrentConfig.VersionConfig = new Version(VersionTo.Major, VersionTo.Minor, 1);
            _ciCurrentConfig.VersionMinFE = new Version(VersionTo.Major, VersionTo.Minor);
            _ciCurrentConfig.VersionMinBE = new Version(VersionTo.Major, VersionTo.Minor);
            _ciCurrentConfig.AddUpdateConfigTag(VersionFrom, VersionTo);
        }
    }
}
