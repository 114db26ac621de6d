/*
 * Migrates a configuration from 21.0 to 21.1, choosing each action by configuration type.
 * EPAVSavapi2 engines in single, master or tenant configurations receive four return-code
 * mappings. Single, master or server configurations import the EPSASID engine -65 and the
 * EPBridgeAzureBlob engine -68 with its two mappings. Single or master configurations get a
 * JobBridgeAzureBlob template when none exists and a SASID criterion on each selected spam job.
 * Master configurations turn off override on every TrailerDocument. The criterion helper takes an
 * engine selector so a tenant-only static method can find the engine by MasterID instead of ID.
 */
using System;
using System.Linq;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    internal class UpdateStep_210_211 : UpdateStep
    {
        /// <summary>
        /// Reference ID of the EPSASID engine; DoUpdate matches it against ID, while the
        /// tenant-only method matches it against MasterID.
        /// </summary>
        private static readonly int SASID_DEFAULT_ENGINE_ID = -65;

        internal UpdateStep_210_211(ConfigurationInstance ciCurrentConfig, IReport report)
            : base(ciCurrentConfig, new Version(21, 0, 0, 0), new Version(21, 1, 0, 0), report)
        {
        }

        internal override void DoUpdate(Import imp)
        {
            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType() ||
                _ciCurrentConfig.IsTenantConfigType())
                AddAviraReturnCodeMappings(imp);

            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType() ||
                _ciCurrentConfig.IsServerConfigType())
            {
                // For single and master configurations this import runs before
                // AddSasiDaemonCriterion, which throws if it cannot find the engine.
                AddSasiDaemonEngine(imp);
                AddBridgeAzureBlobEngine(imp);
            }

            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
            {
                AddBridgeAzureBlobJob(imp);
            }

            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
            {
                var engineSelector = new SellenorDBSelector(true);
                engineSelector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, SASID_DEFAULT_ENGINE_ID));

                AddSasiDaemonCriterion(imp, engineSelector);
            }

            if (_ciCurrentConfig.IsMasterConfigType())
            {
                DisableTrailerDocumentOverride(imp);
            }
        }

        // ReSharper disable once InconsistentNaming
        private static void AddAviraReturnCodeMappings(Import imp)
        {
            var ctx = imp.CurrentConfigContext;
            // All four mappings below are added to every EPAVSavapi2 engine in the current
            // context, each with an Equal comparison and a Virus meaning.
            var engines = ctx.LoadEntities<TC.EPAVSavapi2>();
            foreach (TC.EPAVSavapi2 engine in engines)
            {
                // return code 1076
                Services.AddReturnCodeMap(ctx, engine, 1076,
                    TC.Root.CompairType.Equal, TC.Root.ReturnCodeMeaningType.Virus, "Invalid archive format");

                // return code 1081
                Services.AddReturnCodeMap(ctx, engine, 1081,
                    TC.Root.CompairType.Equal, TC.Root.ReturnCodeMeaningType.Virus, "Invalid archive EOF");

                // return code 1083
                Services.AddReturnCodeMap(ctx, engine, 1083,
                    TC.Root.CompairType.Equal, TC.Root.ReturnCodeMeaningType.Virus, "Invalid or corrupted archive");

                // return code 2000
                Services.AddReturnCodeMap(ctx, engine, 2000,
                    TC.Root.CompairType.Equal, TC.Root.ReturnCodeMeaningType.Virus, "Unsupported compression method");
            }
        }

        private static void AddSasiDaemonEngine(Import imp)
        {
            imp.ImportSingleEntity(TC.EPSASID.ClassSchema, SASID_DEFAULT_ENGINE_ID, true);
        }

        private static void AddSasiDaemonCriterion(Import imp, SellenorDBSelector engineSelector)
        {
            var ctx = imp.CurrentConfigContext;
            var engines = ctx.LoadEntities<TC.EPSASID>(engineSelector);
            // Without a matching engine the criteria cannot be linked, so the step aborts with
            // UpdateConfigException; if several match, the first is used.
            if (!engines.Any())
                throw new UpdateConfigException("UpdateStep_210_211: Could not get SASID engine for creating SASID criteria!");
            TC.EPSASID engine = engines.First();

            var jobSelector = new SellenorDBSelector(true);
            // The literal -0 equals 0, so this selects spam jobs whose MasterID is 0.
            jobSelector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, -0));
            var jobSpams = ctx.LoadEntities<TC.JobSpam>(jobSelector);
            foreach (TC.JobSpam jobSpam in jobSpams)
            {
                // An existing SpamCCSASID criterion is reused, so a repeated run resets it instead
                // of adding a second one; a new one is created only when none exists.
                TC.SpamCCSASID criterion = jobSpam.CombinedCriteria.FirstOrDefault(cc => cc is TC.SpamCCSASID) as TC.SpamCCSASID;
                if (criterion == null)
                {
                    criterion = ctx.CreateInstanceBySchema(TC.SpamCCSASID.ClassSchema) as TC.SpamCCSASID;
                    if (criterion == null)
                        throw new UpdateConfigException(String.Format("UpdateStep_210_211: Could not create SASID spam criterion for job '{0}'!", jobSpam));
                }
                // Reused or new, the criterion gets the same values: inactive, weight 100,
                // NullScale 50 and NoSpamWeight 25. It is also linked to the engine and the job,
                // so it stays off until someone activates it.
                criterion.Active = false;
                criterion.Name = "SpamCCSASID";
                criterion.Weight = 100;
                criterion.NullScale = 50;
                criterion.NoSpamWeight = 25;
                criterion.SASIDProg = engine;
                criterion.Job = jobSpam;
                ctx.UpdateEntity(criterion);
            }
        }

        private static void AddBridgeAzureBlobEngine(Import imp)
        {
            var engineId = -68L;
            // The mapping helper loads the engine by this same ID, so it relies on this import
            // having put the engine into the current context.
            imp.ImportSingleEntity(TC.EPBridgeAzureBlob.ClassSchema, engineId, true);
            AddAzureBlobReturnCodeMappings(imp, engineId);
        }

        // ReSharper disable once InconsistentNaming
        private static void AddAzureBlobReturnCodeMappings(Import imp, long engineId)
        {
            var ctx = imp.CurrentConfigContext;
            TC.EPBridgeAzureBlob engine;
            ctx.LoadEntityByID(out engine, engineId);

            Services.AddReturnCodeMap(ctx, engine, 0,
            TC.Root.CompairType.Equal, TC.Root.ReturnCodeMeaningType.OK, "Upload successful");
            // Both mappings use code 0: Equal maps exactly 0 to OK and Higher maps codes above 0
            // to Virus, so a return code of 3, for example, counts as a failed upload.
            Services.AddReturnCodeMap(ctx, engine, 0,
                TC.Root.CompairType.Higher, TC.Root.ReturnCodeMeaningType.Virus, "Upload failed");
        }


        private static void AddBridgeAzureBlobJob(Import imp)
        {
            var ctx = imp.CurrentConfigContext;
            var selector = new SellenorDBSelector(true);
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1));
            // A job is created anyway - even if the feature was not used before.
            // It does not hurt and this way you can enable it by ticking the "Active" box.
            if (ctx.LoadEntities<TC.JobBridgeAzureBlob>(selector, true).Count == 0)
                imp.ImportEntitiesBySelector(TC.JobBridgeAzureBlob.ClassSchema, selector);
        }

        private static void DisableTrailerDocumentOverride(Import imp)
        {
            var ctx = imp.CurrentConfigContext;
            // disable trailer override - apply on administration configuration only
            var trailerDocs = ctx.LoadEntities<TC.TrailerDocument>();
            // Every TrailerDocument in the current context is changed; DoUpdate calls this only
            // for master configurations.
            foreach (TC.TrailerDocument trailerDoc in trailerDocs)
            {
                trailerDoc.AllowOverride = false;
                ctx.UpdateEntity(trailerDoc);
            }
        }

        /// <summary>
        /// Runs only for tenant configurations, where the engine is found by MasterID -65 rather
        /// than by ID. It returns true after the criteria are added; otherwise it logs verbosely
        /// and returns false.
        /// </summary>
        internal static bool Bugfix21024(Import imp, IReport report)
        {
            // VIS-8337 - Don't manipulate server configurations as they can't be updated!
            if (TenantServices.IsTenantConfigType(imp.CurrentConfigContext))
            {
                var selector = new SellenorDBSelector(true);
                selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, SASID_DEFAULT_ENGINE_ID));
                AddSasiDaemonCriterion(imp, selector);
                report.Add("SASID criteria added to spam jobs of tenant configuration.");
                return true;
            }
            else
                report.AddVerbose("Issue fix does only apply to tenant configurations!");
            return false;
        }
    }
}
