/*
 * Migrates configurations from 22.2 to 23.0 and picks, for each configuration type, which of five
 * data migrations run; a configuration that meets several conditions runs each matching step in
 * the order listed. Trailer jobs move their signed-mail flag to IgnoreSignedEncryptedMails, AD
 * directory connections move their single LDAP string into the LDAPConnectionStrings list,
 * update-info download parameters switch from http to https, and DKIM-create templates lose their
 * error action sequence. Only server configurations also import an external program template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Cymerel.Util;


namespace MelvoRa.Msx.ConfigUpdate.GROUP;

internal class UpdateStep_222_230 : UpdateStep
{
    internal UpdateStep_222_230(ConfigurationInstance ciCurrentConfig, IReport report) : base(ciCurrentConfig, new Version(22, 2, 0, 0), new Version(23, 0, 0, 0), report)
    {
    }

    internal override void DoUpdate(Import imp)
    {
        // Server configurations are excluded from the trailer and DKIM steps, and single
        // configurations are excluded from the LDAP step.
        if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType() || _ciCurrentConfig.IsTenantConfigType())
        {
            UpdateTrailerJobs_MoveIgnoreSignedFlag(imp);
        }
        if (_ciCurrentConfig.IsServerConfigType())
        {
            ExternalPrograms_AddOfficeAnalyzerEngine(imp);
        }
        if (_ciCurrentConfig.IsServerConfigType() || _ciCurrentConfig.IsTenantConfigType())
        {
            UpdateDirectoryConnectionAd_MoveLdapConnectionString(imp);
        }
        if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsServerConfigType() || _ciCurrentConfig.IsMasterConfigType())
        {
            AntivirusUpdateInfo_ChangeURI2Https(imp);
        }
        if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType() || _ciCurrentConfig.IsTenantConfigType())
        {
            UpdateDKIMCreateJobs_Set_ErrActionSeq2Null(imp);
        }
    }

    /// <summary>
    ///     Verschiebt die Option 'IgnoreSignedMails' von TrailerJob in das BaseJob
    /// </summary>
    private static void UpdateTrailerJobs_MoveIgnoreSignedFlag(Import imp)
    {
        SellenorDBContext ctx = imp.CurrentConfigContext;
        var entList = ctx.LoadEntities<TC.JobTrailer>();

        foreach (TC.JobTrailer job in entList)
        {
            // The old flag must be read before it is cleared; swapping these two lines would lose
            // the value.
            job.IgnoreSignedEncryptedMails = job.IgnoreSignedMails;
            job.IgnoreSignedMails = false;
        }
        // All trailer jobs are saved together in one call after the loop.
        ctx.UpdateEntities(entList);
    }

    /// <summary>
    /// Adds the Office analyzer engine template
    /// </summary>
    private static void ExternalPrograms_AddOfficeAnalyzerEngine(Import imp)
    {
        // Imports the external program with ID -70, the same ID the 21.1 to 22.2 engine import
        // uses, here for server configurations.
        imp.ImportSingleEntity(TC.ExternalProgram.ClassSchema, -70, false);
    }

    /// <summary>
    /// Verschiebt den LDAP-Verbindungsstring von DirectoryConnectionAD to LDAPConnectionStrings
    /// </summary>
    private static void UpdateDirectoryConnectionAd_MoveLdapConnectionString(Import imp)
    {
        SellenorDBContext ctx = imp.CurrentConfigContext;
        // The HashSet keeps each loaded connection only once before it is changed.
        HashSet<TC.DirectoryConnectionAD> entList = new HashSet<TC.DirectoryConnectionAD>(ctx.LoadEntitiesBySchema(TC.DirectoryConnectionAD.ClassSchema).OfType<TC.DirectoryConnectionAD>());

        foreach (var job in entList)
        {
            // The old string is added to the existing list, then cleared and saved for each
            // connection.
            job.LDAPConnectionStrings.Add(job.LDAPConnectionString);
            job.LDAPConnectionString = string.Empty;
            ctx.UpdateEntity(job);
        }
    }

    /// <summary>
    /// Ändert die URL's bei den Enginedatenstätzen von HTTP in HTTPS
    /// </summary>
    private static void AntivirusUpdateInfo_ChangeURI2Https(Import imp)
    {
        SellenorDBContext ctx = imp.CurrentConfigContext;
        var entList = ctx.LoadEntities<TC.UpdateInfo>();

        foreach (var job in entList)
        {
            // Entries whose parameter contains the excluded prefix are left as they are; for all
            // others, each Replace call also lowercases the whole parameter.
            if (!job.DownloadParameterBuiltIn.Contains("http://updater.vendor.example/ka"))
            {
                job.DownloadParameterBuiltIn = job.DownloadParameterBuiltIn.ToLower().Replace("http://updater.vendor.example", "https://updater.vendor.example");
                job.DownloadParameterBuiltIn = job.DownloadParameterBuiltIn.ToLower().Replace("http://update.nai.com", "https://update.nai.com");
            }
        }

        // Every loaded entry is passed to UpdateEntities, including those left unchanged.
        ctx.UpdateEntities(entList);
    }

    /// <summary>
    /// Reset ErrorActionSequence to 'null' for DkimCreate templates
    /// </summary>
    private static void UpdateDKIMCreateJobs_Set_ErrActionSeq2Null(Import imp)
    {
        SellenorDBContext ctx = imp.CurrentConfigContext;
        SellenorDBSelector selector = new SellenorDBSelector(true);
        // Only templates are selected, so DKIM-create jobs that are not templates keep their error
        // action.
        selector.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true, SellenorDBFilter.Compare.EQ));

        var entList = ctx.LoadEntities<TC.JobDkimCreate>(selector);

        foreach (var job in entList)
        {
            job.ASJobError = null;
        }

        ctx.UpdateEntities(entList);
    }
}
