/*
 * Sets up how an antivirus program poco carries its references between the database entity and the
 * poco, and adds the URL-scan jobs that use the program as their engine. The constructor sets a
 * handling entry for each member. Jobs and the CloudProxy members get null entries, and the Sophos
 * CloudCfg members get real info objects. FillManually runs the base fill and then collects the
 * jobs, but only for engines allowed for URL scanning. EPAntivirus4Create also drops the Updater
 * from export and removes object IDs from a dependency tree.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;
using System.Linq;

namespace TC.Poco
{
    public class EPAntivirus : ExternalProgram
    {
        public EPAntivirus()
        {
            ImportReferenceHandling[TC.EPAntivirus.MemberSchema.Jobs] = null;

            ImportReferenceHandling[EPAVKaspersky.MemberSchema.CloudProxy] = null;
            ImportReferenceHandling[EPAVSavapi2.MemberSchema.CloudProxy] = null;
            ImportReferenceHandling[EPAVSophosSXL.MemberSchema.CloudProxy] = null;

            ImportReferenceHandling[EPAVSophos3.MemberSchema.CloudCfg] = new ImportInfo() { };
            ImportReferenceHandling[EPAVSophos4.MemberSchema.CloudCfg] = new ImportInfo() { };

            ExportReferenceHandling[EPAVKaspersky.MemberSchema.CloudProxy] = null;
            ExportReferenceHandling[EPAVSavapi2.MemberSchema.CloudProxy] = null;
            ExportReferenceHandling[EPAVSophosSXL.MemberSchema.CloudProxy] = null;

            // The Sophos cloud configuration is exported with its data, and on export missing
            // objects are created and unused ones deleted.
            ExportReferenceHandling[EPAVSophos3.MemberSchema.CloudCfg] = new ExportInfo() { ExportData = true, CreateMissing = true, DeleteUnused = true };
            ExportReferenceHandling[EPAVSophos4.MemberSchema.CloudCfg] = new ExportInfo() { ExportData = true, CreateMissing = true, DeleteUnused = true };
        }

        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);

            if (e.IsAllowedAsUrlScanAntivirusEngine())
                AddUrlScanJobReferences(e);
        }

        /// <summary>
        /// Loads every EPUrlScan whose AVEngine filter matches this entity's ObjectID and turns
        /// each of their jobs into a reference object. JobReferenceComparer then drops duplicates,
        /// so a job used by two URL scans appears once. Deduplication covers only the new results,
        /// not entries already in Jobs_JobWDUrlScan_Ref, which are kept and appended to.
        /// </summary>
        private void AddUrlScanJobReferences(SellenorDBEntity entity)
        {
            var ctx = entity.DBContext;
            var selector = new SellenorDBSelector(true);
            selector.AddNode(EPUrlScan.MemberSchema.AVEngine.CreateFilter(entity.ObjectID));

            var result = ctx.LoadEntities<EPUrlScan>(selector)
                    .SelectMany(x => x.Jobs.Select(y =>
                    {
                        var reference = new JobBase.ReferenceObject();
                        reference.Fill(y);   //zusätzlich die Jobnamen mitschicken
                        return reference;
                    }))
                    .Distinct(new JobReferenceComparer())
                    .ToList();

            // The list is null when nothing has filled it yet, so it is created before appending.
            if (Jobs_JobWDUrlScan_Ref == null)
            {
                Jobs_JobWDUrlScan_Ref = new List<JobBase.ReferenceObject>();
            }
            Jobs_JobWDUrlScan_Ref.AddRange(result);
        }
    }

    public class EPAntivirus4Create : EPAntivirus
    {
        public EPAntivirus4Create()
            : base()
        {
            ExportReferenceHandling.Remove(TC.ExternalProgram.MemberSchema.Updater);
        }

        public void Prepare(MelvoRa.Gemini.ToolConfiguration.IObjectDependency dependency)
        {
            // Passes true for the flag that EPCrypt4Create names includingSelf, where it passes
            // false.
            var removeIterator = new RemoveObjectIdsIterator(this, true);
            dependency.Iterate(removeIterator);
        }
    }
}
