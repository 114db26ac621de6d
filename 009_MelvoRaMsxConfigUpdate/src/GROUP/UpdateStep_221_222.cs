/*
 * Moves configurations from 22.1 to 22.2 with no automatic data changes, and offers a separately
 * callable fix that replaces one URL-matching regular expression on URL scan jobs.
 */
using System;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP;

internal class UpdateStep_221_222 : UpdateStep
{
    internal UpdateStep_221_222(ConfigurationInstance ciCurrentConfig, IReport report) : base(ciCurrentConfig, new Version(22, 1, 0, 0), new Version(22, 2, 0, 0), report)
    {
    }

    internal override void DoUpdate(Import imp)
    {
    }

    /// <summary>
    ///     21136: Update des Regex für die URL Überprüfung
    /// </summary>
    internal static bool Bugfix21136(Import imp, IReport report)
    {
        var updated = false;

        try
        {
            SellenorDBContext ctx = imp.CurrentConfigContext;
            var coll = ctx.LoadEntities<TC.JobWDUrlScan>();

            foreach (TC.JobWDUrlScan job in coll)
            {
                var modified = false;
                foreach (TC.RegEx r in job.UrlRegEx)
                {
                    // The stored expression is lowercased before the comparison, so it matches
                    // whatever its letter case.
                    if (r.Expression.ToLower() == @"((https?|ftps?)://|www.)[^.\s]+\.[^\s]*[^.\s]+")
                    {
                        modified = true;
                        // The new pattern escapes the slashes and also excludes double quotes and
                        // angle brackets from the host and path characters.
                        r.Expression = @"((https?|ftps?):\/\/|www.)[^"".\s<>]+\.[^""\s<>]*[^"".\s<>]+";
                    }
                }

                // A job is saved once, even if several of its expressions were replaced.
                if (modified)
                {
                    ctx.UpdateEntity(job);
                    updated = true;
                }
            }
        }
        catch (System.Exception ex)
        {
            // Any exception ends the loop, and the fix reports false even if some jobs were
            // already saved.
            report.Add("Bugfix21136 - " + ex.Message);
            updated = false;
        }

        return updated;
    }

}
