/*
 * Migrates single and master configurations from 21.1 to 21.2 by importing new engine, job,
 * fingerprint and notification templates from the import source and by correcting Azure Blob
 * engines and job templates already in the configuration. DoUpdate runs the steps in a fixed
 * order, and every step works on the same current configuration context held by the Import. The
 * Azure Blob corrections are also internal static entry points: FixAzureBlob runs the engine and
 * job-template checks, each returning whether it changed anything and writing progress to an
 * optional IReport. ID ranges are built by joining an upper bound (LE) and a lower bound (GE) with
 * AND, because the IDs are negative.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using MelvoRa.Cymerel.Util;


namespace MelvoRa.Msx.ConfigUpdate.GROUP;

internal class UpdateStep_211_212 : UpdateStep
{
    internal UpdateStep_211_212(ConfigurationInstance ciCurrentConfig, IReport report) : base(ciCurrentConfig, new Version(21, 1, 0, 0), new Version(21, 2, 0, 0), report)
    {
    }
    internal override void DoUpdate(Import imp)
    {
        // Only single and master configurations are changed; for any other configuration type this
        // step does nothing.
        if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
        {
            // The engine template is imported before FixAzureBlobEngines loads every Azure Blob
            // engine from the context.
            AddBridgeAzureBlobEngineTemplate(imp);
            // Called without a report, so the null-conditional calls inside log nothing here.
            FixAzureBlobEngines(imp);
            // The returned flag is ignored here; only FixAzureBlobJobTemplates uses it.
            UpdateAzureBlobJobTemplates(imp);
            AddOfficeAnalyzerEngine(imp);
            UpdateOfficeDocumentFingerprints(imp);
            AddCleanMacroNotifTpl(imp);
            AddCleanMacroJobTemplates(imp);
            AddQSummaryNotifTpl(imp);
            AddBlacklistWhitelistSummaryNotifTpl(imp);
        }
    }
    private static void AddOfficeAnalyzerEngine(Import imp)
    {
        long epId = -70L;
        imp.ImportSingleEntity(TC.EPOfficeAnalyzer.ClassSchema, epId, true);
    }
    private static void AddCleanMacroJobTemplates(Import imp)
    {
        SellenorDBSelector selector = new SellenorDBSelector(true);
        selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
        // Imports only entities of the clean-macro job type whose IsTemplate flag is true.
        imp.ImportEntitiesBySelector(TC.JobWDCleanMacro.ClassSchema, selector);
    }
    private static void AddBridgeAzureBlobEngineTemplate(Import imp)
    {
        long epId = -69L;
        imp.ImportSingleEntity(TC.EPBridgeAzureBlob.ClassSchema, epId, true);
    }
    private static void UpdateOfficeDocumentFingerprints(Import imp)
    {
        //update existing cats "Office Document - Dangerous File Format"(-432) and "Office Document - Malicious File Format"(-416)
        imp.ImportSingleEntity(TC.FingerPrintCategory.ClassSchema, -432);
        // Both categories are re-imported by ID so that the stored entries take the import
        // source's state.
        imp.ImportSingleEntity(TC.FingerPrintCategory.ClassSchema, -416);
        //update existing fingerpints -411 to -413
        var fpSelector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
        // ID <= -411 and ID >= -413 selects exactly -411, -412 and -413.
        fpSelector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -411, SellenorDBFilter.Compare.LE));
        fpSelector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -413, SellenorDBFilter.Compare.GE));
        imp.ImportEntitiesBySelector(TC.FingerPrint.ClassSchema, fpSelector);
        //update existing fingerpints -417 to -421
        fpSelector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
        // The same pattern as above gives -417 through -421, five IDs.
        fpSelector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -417, SellenorDBFilter.Compare.LE));
        fpSelector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -421, SellenorDBFilter.Compare.GE));
        imp.ImportEntitiesBySelector(TC.FingerPrint.ClassSchema, fpSelector);
        //delete old Doc fingerprints with id -323 and -334
        fpSelector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        fpSelector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -323, SellenorDBFilter.Compare.EQ));
        fpSelector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -334, SellenorDBFilter.Compare.EQ));
        // These two are deleted straight from the context instead of being imported, so nothing
        // replaces them.
        foreach (TC.FingerPrintData entity in imp.CurrentConfigContext.LoadEntities<TC.FingerPrintData>(fpSelector))
            imp.CurrentConfigContext.DeleteEntity(entity);
    }
    private static void AddCleanMacroNotifTpl(Import imp)
    {
        SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
        // Selects the seven notification templates with IDs from -155 to -149 inclusive.
        selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -149, SellenorDBFilter.Compare.LE));
        selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -155, SellenorDBFilter.Compare.GE));
        imp.ImportEntitiesBySelector(TC.NotificationTPL.ClassSchema, selector);
    }
    private static void AddQSummaryNotifTpl(Import imp)
    {
        SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
        // Selects the six templates with IDs from -161 to -156 inclusive.
        selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -156, SellenorDBFilter.Compare.LE));
        selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -161, SellenorDBFilter.Compare.GE));
        imp.ImportEntitiesBySelector(TC.NotificationTPL.ClassSchema, selector);
    }
    private static void AddBlacklistWhitelistSummaryNotifTpl(Import imp)
    {
        SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
        // Selects the four templates with IDs from -165 to -162 inclusive.
        selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -162, SellenorDBFilter.Compare.LE));
        selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -165, SellenorDBFilter.Compare.GE));
        imp.ImportEntitiesBySelector(TC.NotificationTPL.ClassSchema, selector);
    }
    internal static bool FixAzureBlob(Import imp, IReport report)
    {
        bool updateDone;
        // The non-short-circuit | runs both checks even when the first one returns true; with ||
        // the job templates would be skipped after an engine fix.
        updateDone = FixAzureBlobEngines(imp, report) | FixAzureBlobJobTemplates(imp, report);
        return updateDone;
    }
    internal static bool FixAzureBlobEngines(Import imp, IReport report = null)
    {
        // Engines are checked on server configurations too, whereas the job-template fix skips
        // them.
        if (TenantServices.IsSingleConfigType(imp.CurrentConfigContext) || TenantServices.IsMasterConfigType(imp.CurrentConfigContext) || TenantServices.IsServerConfigType(imp.CurrentConfigContext))
        {
            report?.Add("Checking existing Azure Blob engines for corrections.");
            bool result = false;
            SellenorDBContext ctx = imp.CurrentConfigContext;
            // Each engine goes through both checks independently, and result is true if either
            // check changed any engine.
            foreach (TC.EPBridgeAzureBlob engine in ctx.LoadEntities<TC.EPBridgeAzureBlob>())
            {
                if (CorrectAzureBlobEngine(ctx, engine))
                {
                    report?.Add("Corrected configuration of Azure Blob engine '" + engine.DisplayName + "'.");
                    result = true;
                }
                else
                    report?.Add("No corrections needed for Azure Blob engine '" + engine.DisplayName + "'.");
                if (CheckAzureBlobReturnCodeMappings(ctx, engine))
                {
                    report?.Add("Created missing return code mappings for Azure Blob engine '" + engine.DisplayName + "'.");
                    result = true;
                }
                else
                    report?.Add("No changes to return code mappings needed for Azure Blob engine '" + engine.DisplayName + "'.");
            }
            report?.Add("Azure Blob engine check completed.");
            return result;
        }
        report?.AddVerbose("Issue fix does not apply to this type of configuration!");
        return false;
    }
    private static bool CorrectAzureBlobEngine(SellenorDBContext ctx, TC.EPBridgeAzureBlob engine)
    {
        // If either field is empty, both fields are overwritten and UseBinDir is set, even when
        // one of them already had a value.
        if (String.IsNullOrEmpty(engine.PathFilename) || String.IsNullOrEmpty(engine.Parameters))
        {
            engine.PathFilename = "MelvoRa.Msx.Backend.AzureBlobStorageUpload.ConsoleApp.bat";
            engine.Parameters = "\"[InfoFile]\"";
            engine.UseBinDir = true;
            ctx.UpdateEntity(engine);
            return true;
        }
        return false;
    }
    internal static bool CheckAzureBlobReturnCodeMappings(SellenorDBContext ctx, TC.EPBridgeAzureBlob engine)
    {
        bool result = false;

        // These two mappings: 0 means success, anything above 0 a
        // technical error.
        CheckReturnCodeMap(ctx, engine, 0, TC.Root.CompairType.Equal, TC.Root.ReturnCodeMeaningType.OK, "Upload successful", ref result);
        // Each mapping is added only if none exists for the same code and comparison, so running
        // the check again adds nothing and leaves result false.
        CheckReturnCodeMap(ctx, engine, 0, TC.Root.CompairType.Higher, TC.Root.ReturnCodeMeaningType.Error, "Upload failed", ref result);

        return result;
    }
    private static void CheckReturnCodeMap(SellenorDBContext ctx, TC.ExternalProgram ep, long rc, TC.Root.CompairType compOp, TC.Root.ReturnCodeMeaningType meaning, string descr, ref bool mappingCreated)
    {
        // Existence is tested by return code and comparison only, so an existing mapping with a
        // different meaning or description is kept as it is.
        if (!Services.HasReturnCodeMap(ctx, ep, rc, compOp))
        {
            Services.AddReturnCodeMap(ctx, ep, rc, compOp, meaning, descr);
            mappingCreated = true;
        }
    }
    internal static bool FixAzureBlobJobTemplates(Import imp, IReport report)
    {
        var result = false;
        // Server configurations fall through and return false without any report line.
        if (TenantServices.IsSingleConfigType(imp.CurrentConfigContext) || TenantServices.IsMasterConfigType(imp.CurrentConfigContext))
        {
            report?.Add("Checking existing Azure Blob job templates for corrections.");
            if (UpdateAzureBlobJobTemplates(imp))
            {
                report?.Add("Corrected configuration of Azure Blob job template(s).");
                result = true;
            }
            else
                report?.Add("No corrections needed for Azure Blob job template(s).");
        }
        return result;
    }
    private static bool UpdateAzureBlobJobTemplates(Import imp)
    {
        var ctx = imp.CurrentConfigContext;
        var selector = new SellenorDBSelector(true);
        selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
        // Only template jobs with Priority -1 are loaded and corrected.
        selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1));
        var coll = ctx.LoadEntities<TC.JobBridgeAzureBlob>(selector, true);

        bool modified = false;
        foreach (var job in coll)
        {
            var jobModified = false;
            // Each field is filled only if it is null, empty or whitespace, so values an
            // administrator set are kept.
            if (String.IsNullOrWhiteSpace(job.BlobContainerName))
            {
                job.BlobContainerName = "mailcontainer";
                jobModified = true;
            }
            if (String.IsNullOrWhiteSpace(job.BlobRelativePath))
            {
                job.BlobRelativePath = @"[VAR]year[/VAR]\[VAR]month[/VAR]\[VAR]day[/VAR]";
                jobModified = true;
            }
            if (String.IsNullOrWhiteSpace(job.BlobNameTemplate))
            {
                job.BlobNameTemplate = "[VAR]hour[/VAR][VAR]minute[/VAR][VAR]second[/VAR]_[VAR]MsgID[/VAR]_[VAR]guid[/VAR].eml";
                jobModified = true;
            }
            // A job is saved at most once, however many of its fields were filled.
            if (jobModified)
            {
                ctx.UpdateEntity(job);
                modified = true;
            }
        }
        return modified;
    }
}
