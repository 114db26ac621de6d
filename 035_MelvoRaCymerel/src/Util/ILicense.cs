/*
 * Declares the operations a license source offers: feature checks, per-feature license counts and
 * signature validation with a key and report.
 */
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Util
{
    public interface ILicense
    {
        bool IsFeatureLicensed(string name);
        bool IsAnyFeatureLicensed(IEnumerable<string> names);
        long GetLicenseCount(string name);
        long GetLicenseCount(IEnumerable<string> names);
        bool Validate(int sigStyle, string verificationKey, IReport log);
    }
}
