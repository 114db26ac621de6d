/*
 * Read-only view of one license: its validity window, release and identity fields, the features it
 * grants with their counts, and a signature check. LicenseEvaluator combines several of these when
 * answering feature and count questions.
 */
using MelvoRa.Cymerel.Util;
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Licensing;

public interface ILicense
{
    public SellenorDateTime LicenseEndDate { get; }
    public SellenorDateTime LicenseStartDate { get; }
    public string Release { get; }
    public IReadOnlyCollection<Feature> Features { get; }
    public string Title { get; }
    public string Customer { get; }
    public string SerialNumber { get; }
    public string MsgSys { get; }
    public string ProductId { get; }
    public string Domain { get; }
    public string TenantId { get; }
    bool IsFeatureLicensed(string name);
    bool IsAnyFeatureLicensed(IEnumerable<string> names);
    /// <summary>
    /// A name that is not granted does not count, and the result is 0 when none of the names gives
    /// a usable count.
    /// </summary>
    long GetLicenseCount(string name);
    long GetLicenseCount(IEnumerable<string> names);

    bool Validate(
        int sigStyle,
        string verificationKey,
        IReport? log);
}
