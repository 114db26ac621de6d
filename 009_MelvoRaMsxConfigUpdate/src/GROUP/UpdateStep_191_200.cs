using System;
using Version = System.Version;
using System.Linq;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Application;
using MelvoRa.Msx.Config.BusinessLogic;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    internal class UpdateStep_191_200 : UpdateStep
    {
        /// <summary>
        /// ID of the chain that becomes the owner of the moved template jobs; jobs already on it
        /// are excluded from the move query.
        /// </summary>
        private const long TemplateChainId = -8;
        /// <summary>
        /// Chain whose template jobs are excluded from the move, so they keep their current chain.
        /// </summary>
        private const long EwsTemplateChainId = -3;

        internal UpdateStep_191_200(ConfigurationInstance ciCurrentConfig, IReport Report)
            : base(ciCurrentConfig, new Version(19, 1, 0, 0), new Version(20, 0, 0, 0), Report)
        {
        }

        internal override void DoUpdate(Import imp)
        {
            SellenorDBContext ctxCurrentConfig = _ciCurrentConfig.Context;

            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
                this.CopyJobExtractVariable(imp);

            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
            {
                // The chain must be imported before MoveTemplateJobs, which looks it up by this ID
                // in the current context and assigns it to each moved job.
                imp.ImportSingleEntity(TC.ChainTransport.ClassSchema, TemplateChainId);
                this.MoveTemplateJobs();
            }

            this.UpdateAviraUrlBuiltin(ctxCurrentConfig);

            this.UpdateSophosSandboxUrl(ctxCurrentConfig);

            this.Bugfix19848(imp);
        }

        // Weise die Jobs der Konfigurationsvorlage nun der aktualisierten
        // Admin-Transportvorlagekette zu.
        private void MoveTemplateJobs()
        {
            var ctx = _ciCurrentConfig.Context;

            // get transport template chain
            var chainSelector = new SellenorDBSelector(true);
            chainSelector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID,
                TemplateChainId));
            TC.ChainTransport chainTransport = Contexts.GetSingleInstance
                <TC.ChainTransport>(ctx, chainSelector);

            // get jobs to move
            var jobSelector = new SellenorDBSelector(true);
            // Selects jobs marked as templates that are on neither chain -8 nor chain -3.
            jobSelector.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Chain,
                TemplateChainId, SellenorDBFilter.Compare.NE));
            jobSelector.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Chain,
                EwsTemplateChainId, SellenorDBFilter.Compare.NE));
            jobSelector.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate,
                true));
            SellenorDBCollection<TC.JobBase> jobTemplates;
            ctx.LoadEntities(out jobTemplates, jobSelector);

            foreach (TC.JobBase jobTemplate in jobTemplates)
            {
                // Each job is written back through UpdateEntity once its chain reference has
                // changed.
                jobTemplate.Chain = chainTransport;
                ctx.UpdateEntity(jobTemplate);
            }
        }

        private void CopyJobExtractVariable(Import imp)
        {
            imp.ImportSingleEntity(TC.JobExtractVariable.ClassSchema, 161);
        }

        private void UpdateAviraUrlBuiltin(SellenorDBContext ctxCurrentConfig)
        {
            foreach (TC.EPAVSavapi2 engine in ctxCurrentConfig.LoadEntitiesBySchema(TC.EPAVSavapi2.ClassSchema)
                .Cast<TC.EPAVSavapi2>())
            {
                // An engine without an updater has nowhere to store the URL, so it is reported and
                // skipped rather than dereferenced.
                if (engine.Updater == null)
                {
                    _report.Add(string.Format("Ignoring EPAVSavapi2 engine '{0}' with id {1} - no updater",
                        engine.DisplayName, engine.ID));
                    continue;
                }
                _report.Add(string.Format("Updating EPAVSavapi2 engine '{0}' with id {1} - update Avira builtin URL",
                    engine.DisplayName, engine.ID));

                engine.Updater.DownloadParameterBuiltIn = "https://oem.avira-update.com/update";
                // The URL lives on the separate updater entity, so it is the updater, not the
                // engine, that is passed to UpdateEntity.
                ctxCurrentConfig.UpdateEntity(engine.Updater);
            }
        }

        private void UpdateSophosSandboxUrl(SellenorDBContext ctxCurrentConfig)
        {
            foreach (TC.EPAVSophos4 engine in ctxCurrentConfig.LoadEntitiesBySchema(TC.EPAVSophos4.ClassSchema)
                .Cast<TC.EPAVSophos4>())
            {
                TC.EPAVSophosCfg cloudCfg = engine.CloudCfg;
                if (cloudCfg == null) {
                    _report.Add(string.Format("Ignoring EPAVSophos4 engine '{0}' with id {1} - no cloud configuration",
                        engine.DisplayName, engine.ID));
                    continue;
                }
                _report.Add(string.Format("Updating EPAVSophos4 engine '{0}' with id {1} - update Sandbox URL",
                    engine.DisplayName, engine.ID));
                // SandboxTarget is cast to the SandboxTargetURL enum to pick a regional host.
                // Germany and Europe share one URL and UK has its own. Any other value, including
                // one not named in the enum, falls to the default URL.
                switch ((TC.Root.SandboxTargetURL)cloudCfg.SandboxTarget)
                {
                    case TC.Root.SandboxTargetURL.Germany:
                    case TC.Root.SandboxTargetURL.Europe:
                        cloudCfg.SandboxUrl = "https://de.analysis.sophos.com/";
                        break;
                    case TC.Root.SandboxTargetURL.UK:
                        cloudCfg.SandboxUrl = "https://uk.analysis.sophos.com/";
                        break;
                    default:
                        cloudCfg.SandboxUrl = "https://analysis.sophos.com/";
                        break;
                }
                ctxCurrentConfig.UpdateEntity(cloudCfg);

            }
        }

        /// <summary>
        /// Fills in a missing Complexity on PwdMgmt entities of the current context; entities that
        /// already have one are left untouched.
        /// </summary>
        private void Bugfix19848(Import imp) {
            SellenorDBCollection<TC.PwdMgmt> pwdMgmts;
            imp.CurrentConfigContext.LoadEntities(out pwdMgmts);
            foreach (TC.PwdMgmt pwdMgmt in pwdMgmts)
                if (pwdMgmt.Complexity == null) {
                    _report.Add(String.Format("Adding default complexity object to password management with ID {0}", pwdMgmt.ID));
                    TC.PwdMgmtComplex complex;
                    // The reference complexity with ID 1 is loaded inside the loop, once per
                    // affected PwdMgmt, and CopyToContext places it into the current context
                    // before it is assigned.
                    imp.ReferenceConfigContext.LoadEntityByID(out complex, 1);
                    pwdMgmt.Complexity = Contexts.CopyToContext(imp.CurrentConfigContext, complex);
                    // The new complexity takes the MasterID of the PwdMgmt it was attached to.
                    pwdMgmt.Complexity.MasterID = pwdMgmt.MasterID;
                }
        }
    }
}
