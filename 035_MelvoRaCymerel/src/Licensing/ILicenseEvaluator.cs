/*
 * Declares how a set of licenses is evaluated: whether one named feature or any of several is
 * licensed, the count for one name or several, and validation of the set with a signature style, a
 * verification key and an optional report.
 */
using MelvoRa.Cymerel.Util;
using System.Collections.Generic;
#nullable enable

namespace MelvoRa.Cymerel.Licensing;

public interface ILicenseEvaluator
{
    bool IsFeatureLicensed(IReadOnlyCollection<ILicense> licenses, string name);
    bool IsAnyFeatureLicensed(IReadOnlyCollection<ILicense> licenses, IEnumerable<string> names);
    long GetLicenseCount(IReadOnlyCollection<ILicense> licenses, string name);
    long GetLicenseCount(IReadOnlyCollection<ILicense> licenses, IEnumerable<string> names);
    bool Validate(IReadOnlyCollection<ILicense> licenses, int sigStyle, string verificationKey, IReport? log);
}
