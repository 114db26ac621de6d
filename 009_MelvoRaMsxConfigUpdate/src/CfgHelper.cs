/*
 * Static helpers that read and write version, language, product-type and applied-bugfix markers
 * stored as config tags in a configuration context, passing storage on to ConfigTagServices.
 * Versions are written with two or three parts and read back cut down to major.minor. Comparisons
 * against the executing assembly's version therefore consider only those two parts.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using System;
using System.Reflection;
using static TC.Root;

namespace MelvoRa.Msx.ConfigUpdate
{
    internal class CfgHelper
    {
        internal static Version ReadSchemaVersion(SellenorDBContext ctx)
        {
            return ReadConfigTagVersion(ctx, ConfigTagKey.Version);
        }

        internal static void SaveSchemaVersion(SellenorDBContext ctx, Version version)
        {
            SaveConfigTagVersion(ctx, ConfigTagKey.Version, version);
        }

        internal static Version ReadMinFEVersion(SellenorDBContext ctx)
        {
            return ReadConfigTagVersion(ctx, ConfigTagKey.MinFEVersion);
        }

        internal static void SaveMinFEVersion(SellenorDBContext ctx, Version version)
        {
            SaveConfigTagVersion(ctx, ConfigTagKey.MinFEVersion, version);
        }

        internal static Version ReadMinBEVersion(SellenorDBContext ctx)
        {
            return ReadConfigTagVersion(ctx, ConfigTagKey.MinBEVersion);
        }

        internal static void SaveMinBEVersion(SellenorDBContext ctx, Version version)
        {
            SaveConfigTagVersion(ctx, ConfigTagKey.MinBEVersion, version);
        }


        internal static Version ReadVersionFrom(SellenorDBContext ctx)
        {
            return ReadConfigTagVersion(ctx, ConfigTagKey.VersionFrom);
        }

        internal static void CreateOrUpdateVersionFrom(SellenorDBContext ctx, Version version)
        {
            CreateOrUpdateConfigTagVersion(ctx, ConfigTagKey.VersionFrom, version);
        }

        internal static string ReadLanguageInfo(SellenorDBContext ctx)
        {
            return ConfigTagServices.ReadConfigTag(ctx, ConfigTagKey.Language).DataStr1;
        }

        /// <summary>
        /// Each applied fix is stored as its own AppliedBugFix tag named after the fix, so the
        /// check is made per name.
        /// </summary>
        internal static bool IsBugfixAlreadyApplied(SellenorDBContext ctx, string bug)
        {
            return ConfigTagServices.HasConfigTag(ctx, ConfigTagKey.AppliedBugFix, bug);
        }

        internal static void SaveAppliedBugfixes(SellenorDBContext ctx, string bug)
        {
            ConfigTagServices.AddConfigTag(ctx, ConfigTagKey.AppliedBugFix, bug, "AppliedBugFix");
        }

        internal static ProductTypes ReadProductType(SellenorDBContext ctx)
        {
            // The value is upper-cased before matching, so 'msx' or 'Smtp' also match; any other
            // value throws instead of falling back to a default.
            string prodtype = ConfigTagServices.ReadConfigTag(ctx, ConfigTagKey.ProductType).DataStr1.ToUpper();
            switch (prodtype)
            {
                case "SMTP":
                    return ProductTypes.SMTP;
                case "MSX":
                    return ProductTypes.MSX;
                default:
                    throw new Exception("Unknown ProductType " + prodtype);
            }
        }

        internal static void RemoveProductType(SellenorDBContext ctx)
        {
            ConfigTagServices.RemoveConfigTag(ctx, ConfigTagKey.ProductType);
        }

        private static Version ReadConfigTagVersion(SellenorDBContext ctx, ConfigTagKey configTagKey)
        {
            // System.Version throws if the stored text is not a valid version of two to four
            // parts; for example, a stored '3.7.12' reads back as 3.7.0.0.
            var versFull = new System.Version(ConfigTagServices.ReadConfigTag(ctx, configTagKey).DataStr1);
            var vers = new System.Version(versFull.Major, versFull.Minor, 0, 0); // we use V major . minor for comparison only!
            return vers;
        }
        private static void SaveConfigTagVersion(SellenorDBContext ctx, ConfigTagKey configTagKey, Version version)
        {
            var vers = version.Build < 0 ? version.ToString(2) : version.ToString(3); // to remove the irrelevant 4th value
            ConfigTagServices.SaveConfigTag(ctx, configTagKey, vers, null, null, null);
        }
        /// <summary>
        /// Same formatting as SaveConfigTagVersion, but it writes through CreateOrUpdateConfigTag
        /// instead of SaveConfigTag.
        /// </summary>
        private static void CreateOrUpdateConfigTagVersion(SellenorDBContext ctx, ConfigTagKey configTagKey, Version version)
        {
            var vers = version.Build < 0 ? version.ToString(2) : version.ToString(3); // to remove the irrelevant 4th value
            ConfigTagServices.CreateOrUpdateConfigTag(ctx, configTagKey, vers, null);
        }

        internal static bool IsDevBuild()
        {
            // True only when all four parts of the executing assembly's version equal the fixed
            // constant.
            var executingVersion = Assembly.GetExecutingAssembly().GetName().Version;
            var devVersion = new Version("0.0.0.207");
            return executingVersion.Equals(devVersion);
        }

        internal static bool IsVersionMatching(System.Version schemaVersion)
        {
            var executingVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // Build and revision are ignored, which matches the major.minor values that
            // ReadConfigTagVersion returns.
            return executingVersion.Major == schemaVersion.Major && executingVersion.Minor == schemaVersion.Minor;
        }
    }
}
