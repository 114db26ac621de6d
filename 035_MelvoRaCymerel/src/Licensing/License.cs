/*
 * Reads a license from INI text held in memory, given as a string or as bytes decoded as UTF-8 by
 * default. General fields come from the "General" section, and each key in the "Features" section
 * is a feature whose value holds a license and a count separated by ";". Every property reads the
 * INI again on each access, so nothing is cached.
 */
using MelvoRa.Cymerel.INI;
using MelvoRa.Cymerel.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
#nullable enable
#pragma warning disable 612, 618

namespace MelvoRa.Cymerel.Licensing;

public class License : ILicense
{
    private readonly INIFile _ini;

    private const long InvalidLicenseCount = Int64.MaxValue;

    private const string FeatureSection = "Features";
    private const string ListSeperator = ";";


    /// <summary>
    /// Parsing is done by INIFile.FromMemory, which does not set SectionHandling.
    /// </summary>
    public License(string data)
    {
        _ini = INIFile.FromMemory(data);
    }


    public License(byte[] data, System.Text.Encoding? e = null)
    {
        _ini = INIFile.FromMemory((e ?? System.Text.Encoding.UTF8).GetString(data));
    }


    public SellenorDateTime LicenseEndDate
    {
        get
        {
            // Dates are stored as three dot-separated numbers, with the first part passed to
            // SellenorDateTime last and the third part first; "*" or a blank value means no end
            // date, and a value with fewer than three parts throws IndexOutOfRangeException.
            var s = _ini.GetString("General", "LicEnd", String.Empty);
            if (String.IsNullOrWhiteSpace(s) || s.Trim().Equals("*"))
                return SellenorDateTime.InvalidDateTime;

            var x = s.Split('.').Select(int.Parse).ToArray();
            return new SellenorDateTime(x[2], x[1], x[0]);
        }
    }

    public SellenorDateTime LicenseStartDate
    {
        get
        {
            var s = _ini.GetString("General", "LicStart", String.Empty);
            // Unlike the end date, "*" is not treated specially here and would make int.Parse
            // throw.
            if (String.IsNullOrWhiteSpace(s))
                return SellenorDateTime.InvalidDateTime;
            var x = s.Split('.').Select(int.Parse).ToArray();
            return new SellenorDateTime(x[2], x[1], x[0]);
        }
    }

    public string Release => _ini.GetString("General", "Release", string.Empty);

    /// <remarks>
    /// Leere Liste wenn die Lizenz keine Features gewährt!
    /// </remarks>
    public IReadOnlyCollection<Feature> Features
    {
        get
        {
            //section feature

            // erzeuge liste aller feature namen

            var featureList = new List<Feature>();
            var features = _ini.GetKeys(FeatureSection);

            foreach (var featureName in features)
            {
                // Keys come from GetKeys, so each value exists; a value "Std;5" gives License
                // "Std" and Count 5, and one with fewer than two non-empty parts throws.
                _ini.GetStringList(FeatureSection, featureName, ListSeperator, out var result);
                featureList.Add(new Feature { Name = featureName, License = result[0], Count = int.Parse(result[1]) });
            }

            return featureList;
        }
    }

    public string Title => _ini.GetString("General", "Title", string.Empty);

    public string Customer => _ini.GetString("General", "Customer", string.Empty);

    public string SerialNumber => _ini.GetString("General", "SerialNumber", string.Empty);

    public string MsgSys => _ini.GetString("General", "MsgSys", string.Empty);

    public string ProductId => _ini.GetString("General", "ProductId", string.Empty);

    public string Domain => _ini.GetString("General", "Domain", string.Empty);

    public string TenantId => _ini.GetString("General", "TenantId", string.Empty);

    public bool IsFeatureLicensed(string name) => IsAnyFeatureLicensed(new[] { name });


    /// <summary>
    /// Only the presence of the key counts; its count is not looked at, so a feature with count 0
    /// still reads as licensed.
    /// </summary>
    public bool IsAnyFeatureLicensed(IEnumerable<string> names) => names.FirstOrDefault(name => _ini.ExistKey(FeatureSection, name)) != null;


    public long GetLicenseCount(string name) => GetLicenseCount(new[] { name });


    public long GetLicenseCount(IEnumerable<string> names)
    {
        // Every name present in Features gives one count, the number after the first ";"; a value
        // without ";" maps to InvalidLicenseCount and is filtered out below, while a non-numeric
        // count makes long.Parse throw.
        var feature = names.Where(name => _ini.ExistKey(FeatureSection, name)).Select(name => ExtractLicenseCount(_ini.GetString(FeatureSection, name, null)!));

        var cntList = feature.Where(cnt => cnt != InvalidLicenseCount).ToList(); // only valid count
        // The smallest valid count wins, for example "a;5" and "b;3" give 3; with no valid count
        // the result is 0.
        return cntList.Count == 0 ? 0 : cntList.Min();
    }

    public bool Validate(
        int sigStyle,
            string verificationKey,
            IReport? log)
    {
        // A missing signature reaches ValidateSignature as null.
        var signature = _ini.GetString("License", "Signature", null);
        return ValidateSignature(sigStyle, signature, verificationKey, log);
    }


    private bool ValidateSignature(
        int sigStyle,
        string? signature,
        string? verificationKey,
        IReport? log)
    {
        return false;
    }

    public static License FromFile(string filename) => new(File.ReadAllBytes(filename));

    private static long ExtractLicenseCount(string featureEntry)
    {
        string[] results = featureEntry.Split(new[] { ListSeperator }, StringSplitOptions.None);
        // Split with StringSplitOptions.None, so unlike Features an empty first part still leaves
        // the count in position 1, for example ";4" gives 4.
        return results.Length < 2 ? InvalidLicenseCount : long.Parse(results[1]);
    }
}
