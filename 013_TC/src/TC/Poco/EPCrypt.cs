/*
 * Builds the import and export reference rules for a crypt program poco from scratch, grouped by
 * the entity type that owns each member: external program, crypt, PGP, PGP2 and S/MIME. The
 * constructor clears everything the base constructor registered and then calls each group in turn.
 * EPCrypt4Create changes only the Updater export rule and removes object IDs from a dependency
 * tree with includingSelf set to false.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.ToolConfiguration;

namespace TC.Poco
{
    public class EPCrypt : ExternalProgram
    {
        public EPCrypt()
            : base()
        {
            // Clearing must come first, because the PrepareRelations calls only add entries.
            // Without it, any rule the base constructor set and that is not repeated here would
            // stay active.
            ResetReferenceHandling();

            PrepareRelations_ExternalProgram();
            PrepareRelations_EPCrypt();
            PrepareRelations_EPPGP();
            PrepareRelations_EPPGP2();
            PrepareRelations_EPSMIME();
        }

        private void ResetReferenceHandling()
        {
            ImportReferenceHandling.Clear();
            ExportReferenceHandling.Clear();
        }

        private void PrepareRelations_ExternalProgram()
        {
            // The Updater is imported with an ImportInfo and exported with its data, unlike the
            // null entry used below for Jobs.
            ImportReferenceHandling[TC.ExternalProgram.MemberSchema.Updater] = new ImportInfo();
            ExportReferenceHandling[TC.ExternalProgram.MemberSchema.Updater] = new ExportInfo() { ExportData = true };

            PrepareRelation(TC.ExternalProgram.MemberSchema.WebService, true);
        }

        private void PrepareRelations_EPCrypt()
        {
            ImportReferenceHandling[TC.EPCrypt.MemberSchema.Jobs] = null;

            PrepareRelation(TC.EPCrypt.MemberSchema.KeyValueMap, true);
            PrepareRelation(TC.EPCrypt.MemberSchema.CertKeySlama, true);

            PrepareRelation(TC.EPCrypt.MemberSchema.KMSEngine, false);
        }

        private void PrepareRelations_EPPGP()
        {
            PrepareRelation(EPPGP.MemberSchema.PGPProcessedSlama, true);
        }

        private void PrepareRelations_EPPGP2()
        {
            PrepareRelation(EPPGP2.MemberSchema.PGPProcessedSlama, true);

            PrepareRelation(EPPGP2.MemberSchema.ExeOptions, false);
        }

        private void PrepareRelations_EPSMIME()
        {
            PrepareRelation(EPSMIME.MemberSchema.WinCertEngine, false);
        }
    }

    public class EPCrypt4Create : EPCrypt
    {
        public EPCrypt4Create()
            : base()
        {
            // A created crypt program gets the Updater it is sent (its template's): the updater status reads it of every program.
            ExportReferenceHandling[TC.ExternalProgram.MemberSchema.Updater] = ExportInfo.CreateContainment();
        }

        public void Prepare(IObjectDependency dependency)
        {
            var removeIterator = new RemoveObjectIdsIterator(this, includingSelf: false);
            dependency.Iterate(removeIterator);
        }
    }
}
