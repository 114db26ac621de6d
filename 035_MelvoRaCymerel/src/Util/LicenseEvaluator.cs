/*
 * Merges a main and an additional license, either of which may be absent, into one ILicense. A
 * feature is licensed if either source lists it. The count is the larger of the two, with a
 * missing source counting as 0. Validation passes if either source validates.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Cymerel.Util
{
    public class LicenseEvaluator : ILicense
    {
        private readonly ILicense _additional;
        private readonly ILicense _main;

        public LicenseEvaluator(string main, string additional)
        {
            // A null or empty text leaves that source null, and every query then treats it as
            // absent.
            if (!string.IsNullOrEmpty(main)) _main = new License(main);
            if (!string.IsNullOrEmpty(additional)) _additional = new License(additional);
        }

        public LicenseEvaluator(ILicense main, ILicense additional)
        {
            _main = main;
            _additional = additional;
        }

        public bool IsFeatureLicensed(string name)
        {
            return IsAnyFeatureLicensed(new[] { name });
        }

        public bool IsAnyFeatureLicensed(IEnumerable<string> names)
        {
            return (_main?.IsAnyFeatureLicensed(names) ?? false) || (_additional?.IsAnyFeatureLicensed(names) ?? false);
        }

        public long GetLicenseCount(string name)
        {
            return GetLicenseCount(new[] { name });
        }

        public long GetLicenseCount(IEnumerable<string> names)
        {
            // With main returning 2 and additional returning 10, the result is 10, so the
            // additional license can raise a count.
            return new[] { _main?.GetLicenseCount(names) ?? 0, _additional?.GetLicenseCount(names) ?? 0 }.Max();
        }

        public bool Validate(int sigStyle, string verificationKey, IReport log)
        {
            // Because || short-circuits, the additional license is validated only when the main
            // one is missing or fails.
            return (_main?.Validate(sigStyle, verificationKey, log) ?? false) || (_additional?.Validate(sigStyle, verificationKey, log) ?? false);
        }
    }
}
