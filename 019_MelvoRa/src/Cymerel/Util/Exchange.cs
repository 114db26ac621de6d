using System;
using System.Text.RegularExpressions;

namespace MelvoRa.Cymerel.Util
{
    public static class Exchange
    {
        /// <summary>
        /// Reads an Exchange AdminDisplayVersion such as "Version 15.2 (Build 1118.7)" as 15.2.1118.7; any other
        /// text gives false and a null version.
        /// </summary>
        public static bool ParseAdminDisplayVersion(string adminDisplayVersion, out Version version)
        {
            var match = Regex.Match(adminDisplayVersion ?? string.Empty, @"^Version (\d+)\.(\d+) \(Build (\d+)\.(\d+)\)$");
            version = match.Success
                ? new Version(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value),
                    int.Parse(match.Groups[3].Value), int.Parse(match.Groups[4].Value))
                : null;
            return match.Success;
        }
    }
}
