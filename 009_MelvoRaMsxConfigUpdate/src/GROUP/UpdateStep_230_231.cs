/*
 * Migrates single and master configurations from 23.0 to 23.1 by importing a fingerprint category
 * by ID, and offers a separately callable fix that resets the built-in download parameters of
 * update-info entries. The fix maps the class name of each entry's external program to a fixed
 * URL. Entries with no program, or with a program class that is not in the map, are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.ConfigUpdate.ImportServices;


namespace MelvoRa.Msx.ConfigUpdate.GROUP;

internal class UpdateStep_230_231 : UpdateStep
{
    internal UpdateStep_230_231(ConfigurationInstance ciCurrentConfig, IReport report) : base(ciCurrentConfig, new Version(23, 0, 0, 0), new Version(23, 1, 0, 0), report)
    {
    }

    internal override void DoUpdate(Import imp)
    {
        if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
        {
            AddInvoiceFingerprints(imp);
        }
    }

    private static void AddInvoiceFingerprints(Import imp)
    {
        imp.ImportSingleEntity(TC.FingerPrintCategory.ClassSchema, -436L);
    }

    /// <summary>
    ///     22029: AV-Update URLs nachtraeglich setzen.
    /// </summary>
    internal static bool Bugfix22029(Import imp, IReport report)
    {
        var updated = false;

        try
        {
            // Keys are schema class names, so an entry matches through its program's ClassName;
            // two classes share the same URL.
            Dictionary<string, string> epToUpdateInfoUrls = new Dictionary<string, string>()
            {
                {TC.EPAVKaspersky.ClassSchema.ClassName, @"http://updater.vendor.example/kaspersky"},
                {TC.EPAVMcAfee3.ClassSchema.ClassName, @"https://update.nai.com/Products/CommonUpdater/"},
                {TC.EPAVSavapi2.ClassSchema.ClassName, @"https://updater.vendor.example/savapi64"},
                {TC.EPAVSophos3.ClassSchema.ClassName, @"https://updater.vendor.example/savi/"},
                {TC.EPAVSophos4.ClassSchema.ClassName, @"https://updater.vendor.example/savi/"},
                {TC.EPKAS.ClassSchema.ClassName, @"http://updater.vendor.example/kas"},
                {TC.EPLocSum.ClassSchema.ClassName, @"https://updater.vendor.example/keys/"},
                {TC.EPSASI.ClassSchema.ClassName, @"https://updater.vendor.example/sasi/"}
            };
            foreach (var updateInfo in imp.CurrentConfigContext.LoadEntitiesBySchema(TC.UpdateInfo.ClassSchema).OfType<TC.UpdateInfo>())
            {
                // The type pattern also rejects a null EPUpdate, so such entries are skipped
                // without an exception.
                if (updateInfo.EPUpdate is TC.ExternalProgram ep && epToUpdateInfoUrls.TryGetValue(ep.ClassName, out string newUrl))
                {
                    // The URL is assigned whether or not it already matches, so every matching
                    // entry is reported and the method returns true on each run.
                    updateInfo.DownloadParameterBuiltIn = newUrl;
                    report.Add($"Bugfix22029 - {ep.ClassName} Update URL set to {newUrl}");
                    updated = true;
                }
            }
        }
        catch (System.Exception ex)
        {
            // Any exception is reported with its message, and the fix returns false even if some
            // entries were already changed.
            report.Add("Bugfix22029 - " + ex.Message);
            updated = false;
        }

        return updated;
    }

}
