/*
 * Three update steps that only move the version, chaining 23.1 to 23.2, 23.2 to 24.0 and 24.0 to
 * 24.1, each with an empty DoUpdate. Their named Bugfix methods all route to NoChange, which
 * reports the id and returns false.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using System;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    // Steps 23.1 -> 23.2 -> 24.0 -> 24.1: like 24.1 -> 24.2 they only advance the version, so the
    // chain of steps has no gap. Their named repairs change nothing and say so.
    class UpdateStep_231_232 : UpdateStep
    {
        internal UpdateStep_231_232(ConfigurationInstance ci, IReport report) : base(ci, new Version(23, 1, 0, 0), new Version(23, 2, 0, 0), report) { }

        internal override void DoUpdate(Import imp) { }

        internal static bool Bugfix22494(Import imp, IReport report) => NoChange("22494", report);

        /// <summary>
        /// Adds a line such as "Bugfix22494: no changes" when a report is given, skips it when
        /// report is null, and always returns false.
        /// </summary>
        internal static bool NoChange(string id, IReport report)
        {
            report?.Add("Bugfix" + id + ": no changes");
            return false;
        }
    }

    class UpdateStep_232_240 : UpdateStep
    {
        internal UpdateStep_232_240(ConfigurationInstance ci, IReport report) : base(ci, new Version(23, 2, 0, 0), new Version(24, 0, 0, 0), report) { }

        internal override void DoUpdate(Import imp) { }

        internal static bool Bugfix22860(Import imp, IReport report) => UpdateStep_231_232.NoChange("22860", report);

        /// <summary>
        /// Passes the import's CurrentConfigContext on to the context overload, so both entry
        /// points end in the same NoChange call; the context itself is never read.
        /// </summary>
        internal static bool Bugfix23108(Import imp, IReport report) => Bugfix23108(imp.CurrentConfigContext, report);

        internal static bool Bugfix23108(SellenorDBContext ctx, IReport report) => UpdateStep_231_232.NoChange("23108", report);
    }

    class UpdateStep_240_241 : UpdateStep
    {
        internal UpdateStep_240_241(ConfigurationInstance ci, IReport report) : base(ci, new Version(24, 0, 0, 0), new Version(24, 1, 0, 0), report) { }

        internal override void DoUpdate(Import imp) { }
    }
}
