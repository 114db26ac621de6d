namespace TC.Poco
{
    /// <summary>
    /// Reads what the statistics job list shows and sorts by: DisplayName, Active, Priority and
    /// the chain as a reference. Nothing is written back.
    /// </summary>
    public class JobBase4Statistics : JobBase
    {
        public JobBase4Statistics()
        {
            DeactivateAllGemini2Poco();
            DisplayName_Gemini2Poco_Ignore = false;
            Active_Gemini2Poco_Ignore = false;
            Priority_Gemini2Poco_Ignore = false;
            ImportReferenceHandling[TC.JobBase.MemberSchema.Chain] = null;
            DeactivateAllPoco2Gemini();
        }
    }
}
