/*
 * Answers license questions over a collection of licenses, where any single license is enough to
 * grant a feature or pass validation. Counts are combined by taking the largest per-license count,
 * each of which is already the smallest count over the given names in that license.
 */
using MelvoRa.Cymerel.Util;
using System.Collections.Generic;
using System.Linq;
#nullable enable

namespace MelvoRa.Cymerel.Licensing;

public class LicenseEvaluator : ILicenseEvaluator
{
    public bool IsFeatureLicensed(IReadOnlyCollection<ILicense> licenses, string name) => licenses.Any(license => license.IsFeatureLicensed(name));


    public bool IsAnyFeatureLicensed(IReadOnlyCollection<ILicense> licenses, IEnumerable<string> names) => licenses.Any(license => license.IsAnyFeatureLicensed(names));


    public long GetLicenseCount(IReadOnlyCollection<ILicense> licenses, string name) => GetLicenseCount(licenses, new[] { name });


    /// <summary>
    /// For example licenses giving 3 and 10 for the same names yield 10; an empty collection yields
    /// 0 instead of letting Max throw.
    /// </summary>
    public long GetLicenseCount(IReadOnlyCollection<ILicense> licenses, IEnumerable<string> names) => licenses.Count == 0 ? 0 : licenses.Max(x => x.GetLicenseCount(names));


    /// <summary>
    /// Stops at the first license that validates.
    /// </summary>
    public bool Validate(
        IReadOnlyCollection<ILicense> licenses,
            int sigStyle,
            string verificationKey,
            IReport? log) => licenses.Any(license => license.Validate( sigStyle, verificationKey, log));
}
