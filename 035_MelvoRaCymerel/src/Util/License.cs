/*
 * Reads a license held as INI text and answers feature and count queries from it. Both
 * constructors parse the whole text once into an in-memory INI object, and every query reads that
 * object afterwards. Features are keys in the "Features" section, and each may carry a count after
 * a semicolon. The end date and release come from "General", and the signature comes from
 * "License".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MelvoRa.Cymerel.INI;

namespace MelvoRa.Cymerel.Util
{
    public class License : ILicense
    {
        private const long InvalidLicenseCount = long.MaxValue;
        private readonly INIFile _ini;

        public License(string data)
        {
            _ini = INIFile.FromMemory(data);
        }

        public License(byte[] data, Encoding e = null)
        {
            // Bytes are decoded as UTF-8 unless another encoding is passed.
            _ini = INIFile.FromMemory((e ?? Encoding.UTF8).GetString(data));
        }

        public SellenorDateTime LicenseEndDate
        {
            get
            {
                var end = _ini.GetString("General", "LicEnd", string.Empty);

                // A missing or blank "LicEnd" gives the invalid-date value instead of throwing.
                if (string.IsNullOrWhiteSpace(end)) return SellenorDateTime.InvalidDateTime;

                // The dot-separated fields are passed in reverse, so "31.12.2030" becomes (2030,
                // 12, 31). A non-numeric field makes int.Parse throw, and fewer than three fields
                // throws at indexing.
                var parts = end.Split('.').Select(int.Parse).ToArray();

                return new SellenorDateTime(parts[2], parts[1], parts[0]);
            }
        }

        public string LicenseRelease
        {
            get
            {
                var release = _ini.GetString("General", "Release", string.Empty);
                if (string.IsNullOrWhiteSpace(release))
                    return string.Empty;
                return release;
            }
        }

        public bool IsFeatureLicensed(string name)
        {
            return IsAnyFeatureLicensed(new[] { name });
        }

        public bool IsAnyFeatureLicensed(IEnumerable<string> names)
        {
            // Only the key's presence counts, so a feature listed with an empty value is still
            // licensed.
            return names.FirstOrDefault(name => _ini.ExistKey("Features", name)) != null;
        }

        public long GetLicenseCount(string name)
        {
            return GetLicenseCount(new[] { name });
        }

        public long GetLicenseCount(IEnumerable<string> names)
        {
            // Counts come only from listed features whose value has a second ";" field. With
            // A="x;5", B="y;3" and C absent, names {A,B,C} yield {5,3}.
            var licenseCounts = names.Where(name => _ini.ExistKey("Features", name))
                .Select(name => ExtractLicenseCount(_ini.GetString("Features", name, null)))
                .Where(cnt => cnt != InvalidLicenseCount)
                .ToList();

            if (licenseCounts.Count == 0) return 0;

            // The smallest count wins, so the example gives 3; if no feature supplies a count, the
            // result is 0.
            return licenseCounts.Min();
        }

        public bool Validate(int sigStyle, string verificationKey, IReport log)
        {
            var signature = _ini.GetString("License", "Signature", null);

            return ValidateSignature(sigStyle, signature, verificationKey, log);
        }

        public static License FromFile(string filename)
        {
            return new License(File.ReadAllBytes(filename));
        }

        #region Helpers

        private bool ValidateSignature(int sigStyle, string signature, string verification_key, IReport log)
        {
            return false;
        }

        private static long ExtractLicenseCount(string featureEntry)
        {
            // For "x;5;z", parts[1] is "5"; a non-numeric field makes long.Parse throw.
            var parts = featureEntry.Split(new[] { ";" }, StringSplitOptions.None);

            // The long.MaxValue marker tells the caller to drop this entry.
            if (parts.Length < 2) return InvalidLicenseCount;

            return long.Parse(parts[1]);
        }

        #endregion Helpers
    }
}
