using MelvoRa.Msx.Frontend.Webclient.Attributes;
using MelvoRa.Msx.Frontend.Serializing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Licensing
{
    /// <summary>
    /// Service for fetching license strings that are in use.
    /// </summary>
    [Service(ServiceType.Client)]
    public class LicenseStringsService : ILicenseStringsService
    {
        private const string LicenseSplitChar = ";";

        private static string[] LicenseSplitCharArray { get => new string[1] { LicenseSplitChar }; }

        /// <summary>
        /// Get all license strings.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LicenseString> GetAll()
        {
            // One entry may hold several license names joined by the split character, here two.
            yield return new LicenseString() { DisplayName = "Clerk", LicenseName = "CLJOURNAL;CLACTION" };
            yield return new LicenseString() { DisplayName = "Trailer", LicenseName = "TRSTD" };
        }

        /// <summary>
        /// Get license by license name.
        /// </summary>
        /// <param name="licenseName"></param>
        /// <returns></returns>
        public LicenseString Get(string licenseName) => GetAll().FirstOrDefault(ls => string.Equals(ls.LicenseName, licenseName, StringComparison.InvariantCultureIgnoreCase));

        string[] ILicenseStringsService.LicenseSplitCharArray => LicenseSplitCharArray;
    }
}
