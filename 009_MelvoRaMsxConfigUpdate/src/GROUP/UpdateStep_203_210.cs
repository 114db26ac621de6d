/*
 * Migrates a configuration from 20.3 to 21.0, with DoUpdate choosing each action by configuration
 * type. Single or master configurations get fingerprint category -425 and job 162, and the
 * EPUrlScan engine -67 is added to their URL-scan template jobs. Single, master or server
 * configurations get the EPAVSophosSXL engine -66. Single, master or tenant configurations give
 * ParkOptions to each location lacking them. A static method reuses the engine import on its own
 * for server configurations only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Config.BusinessLogic;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
    internal class UpdateStep_203_210 : UpdateStep
    {
        internal UpdateStep_203_210(ConfigurationInstance ciCurrentConfig, IReport report)
            : base(ciCurrentConfig, new Version(20, 3, 0, 0), new Version(21, 0, 0, 0), report)
        {
        }

        internal override void DoUpdate(Import imp)
        {
            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
                this.AddConvertSpreadSheetPdfJob(imp);

            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType() ||
                _ciCurrentConfig.IsServerConfigType())
                AddSophosSXLEngine(imp);

            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
                AddSophosSXLUrlScanEngine(imp);

            if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType() ||
                _ciCurrentConfig.IsTenantConfigType())
                AddMissingParkOptionsForQuarantines();
        }

        private void AddConvertSpreadSheetPdfJob(Import imp)
        {
            imp.ImportSingleEntity(TC.FingerPrintCategory.ClassSchema, -425, false);

            imp.ImportSingleEntity(TC.JobConvertToPDF.ClassSchema, 162, false);
        }

        private static void AddSophosSXLEngine(Import imp)
        {
            imp.ImportSingleEntity(TC.EPAVSophosSXL.ClassSchema, -66, true);
        }

        private void AddSophosSXLUrlScanEngine(Import imp)
        {
            // Add Sophos SXL Engine to URLScan Templates
            imp.ImportSingleEntity(TC.EPUrlScan.ClassSchema, -67, false);

            TC.EPUrlScan urlScanEngine;
            // The engine is reloaded from the current context after import; if it is absent, the
            // step throws UpdateConfigException instead of attaching null to the templates.
            _ciCurrentConfig.Context.LoadEntityByID(out urlScanEngine, -67);
            if (urlScanEngine == null)
                throw new UpdateConfigException(String.Format("UpdateStep_203_210: Imported Engine 'EPUrlScan' with ID {0} not found!", -67));

            var selector = new SellenorDBSelector(true);
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
            // Only jobs marked as templates with priority -1 are loaded to receive the engine.
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1));
            SellenorDBCollection<TC.JobWDUrlScan> urlScanTemplates;
            _ciCurrentConfig.Context.LoadEntities(out urlScanTemplates, selector);
            foreach (TC.JobWDUrlScan job in urlScanTemplates)
            {
                // Each template gets the engine through a one-item collection passed to
                // UsedScannersAdd; progress goes to DebugWrite, not to the report.
                job.UsedScannersAdd(new SellenorDBCollection<TC.EPUrlScan> {urlScanEngine});
                DebugWrite(String.Format("Add Engine 'EPUrlScan' with ID {0} to template job '{1}' with ID {2} ", -67,
                    job.DisplayName, job.ID));
            }
        }

        private void AddMissingParkOptionsForQuarantines()
        {
            // Only LocationBase entities whose ParkOptions is null are selected, and each gets a
            // fresh instance created in the current context.
            IEnumerable<TC.LocationBase> quarantines =
               _ciCurrentConfig.Context.LoadEntities<TC.LocationBase>().Where(l => l.ParkOptions == null);
               foreach (TC.LocationBase quarantine in quarantines)
            {
                quarantine.ParkOptions = Contexts.CreateInstance<TC.ParkOptions>(_ciCurrentConfig.Context);
            }
        }

        /// <summary>
        /// Returns true only when the context is a server configuration and the engine was
        /// imported; any other type is logged verbosely and yields false.
        /// </summary>
        internal static bool Bugfix20748(Import imp, IReport report) {
          // VIS-5121
          if (TenantServices.IsServerConfigType(imp.CurrentConfigContext)) {
            AddSophosSXLEngine(imp);
            report.Add("SophosSXL AVEngine added to server configuration.");
            return true;
          } else
            report.AddVerbose("Issue fix does only apply to server configurations!");
          return false;
        }
    }
}
