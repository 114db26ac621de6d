using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using System;
using System.Linq;
using static TC.Root;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    /// <summary>
    /// Moves a configuration from 24.5 to 25.0; the tag cleanup below is not run by DoUpdate.
    /// </summary>
    class UpdateStep_245_250 : UpdateStep
    {
        internal UpdateStep_245_250(ConfigurationInstance ciCurrentConfig, Cymerel.Util.IReport report)
            : base(ciCurrentConfig, new Version(24, 5, 0, 0), new Version(25, 0, 0, 0), report)
        {

        }

        internal override void DoUpdate(Import imp)
        {
        }

        /// <summary>
        /// Remove outdated 'VersionFrom' config tags.
        /// </summary>
        /// <param name="imp">The import object of update.</param>
        /// <param name="report">The report to display reported messages about the repair process.</param>
        /// <returns>true if outdated tags where removed otherwise false.</returns>
        internal static bool RemoveOutdatedVersionFromConfigTags(Import imp, IReport report)
        {
            return RemoveOutdatedVersionFromConfigTags(imp.CurrentConfigContext, report);
        }

        /// <summary>
        /// Remove outdated 'VersionFrom' config tags.
        /// </summary>
        /// <param name="ctx">The DB context.</param>
        /// <param name="report">The report to display reported messages about the repair process.</param>
        /// <returns>true if outdated tags where removed otherwise false.</returns>
        internal static bool RemoveOutdatedVersionFromConfigTags(SellenorDBContext ctx, IReport report)
        {
            var tags = ConfigTagServices.GetConfigTags(ctx, ConfigTagKey.VersionFrom);
            // Returns false when nothing is stored, so a caller can tell that no tags existed.
            if (tags.Count == 0)
            {
                report.Add("No VersionFrom config tags found.");
                return false;
            }

            // Only the tag with the highest version is kept; for example, tags 24.3, 25.0 and 24.5
            // leave only 25.0. If two tags share the highest version, one of them is kept and the
            // other is deleted.
            var redundantTags = tags
                .Select(ConfigTagVersionPair.Create)
                .OrderByDescending(x => x.Version)
                .Skip(1) // skip max version
                .Select(x => x.Tag)
                .ToList();

            report.Add($"Found {redundantTags.Count} outdated VersionFrom config tag(s).");

            foreach (var tag in redundantTags)
            {
                report.Add($"Removing outdated VersionFrom config tag '{tag.DataStr1}' [ID:{tag.ID}]");
                ctx.DeleteEntity(tag);
            }

            // Returns false when only one tag existed, since nothing was deleted.
            return redundantTags.Count > 0;
        }

        /// <summary>
        /// Helper class to associate a config tag with a version number.
        /// </summary>
        private sealed class ConfigTagVersionPair
        {
            public TC.ConfigTag Tag { get; }

            public Version Version { get; }

            public static ConfigTagVersionPair Create(TC.ConfigTag tag)
            {
                Version version = Version.TryParse(tag.DataStr1, out var parsedVesion) ? parsedVesion : new Version(0, 0, 0, 0);
                return new ConfigTagVersionPair(tag, version);
            }

            private ConfigTagVersionPair(TC.ConfigTag tag, Version version)
            {
                Tag = tag;
                Version = version;
            }
        }
    }
}
