/*
 * Sets up a job mapping that copies only Active in both directions and exports the
 * TC.JobClerkJournal RetainDatabase member with CreateMissing and ExportData set.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;


namespace TC.Poco
{
    public class ClerkPolicy : JobBase
    {
        #region Constructors

        public ClerkPolicy()
        {
            DeactivateAllGemini2Poco();
            Active_Gemini2Poco_Ignore = false;

            DeactivateAllPoco2Gemini();
            Active_Poco2Gemini_Ignore = false;

            ExportReferenceHandling[TC.JobClerkJournal.MemberSchema.RetainDatabase] = new ExportInfo { CreateMissing = true, ExportData = true };
        }
        #endregion
    }
}
