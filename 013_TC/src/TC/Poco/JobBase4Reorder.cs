namespace TC.Poco
{
    /// <summary>
    /// Reads DisplayName, Active and Priority and writes back only Priority.
    /// </summary>
    public class JobBase4Reorder : JobBase
    {
        public JobBase4Reorder()
        {
            DeactivateAllGemini2Poco();
            DisplayName_Gemini2Poco_Ignore = false;
            Active_Gemini2Poco_Ignore = false;
            Priority_Gemini2Poco_Ignore = false;
            DeactivateAllPoco2Gemini();
            Priority_Poco2Gemini_Ignore = false;
        }
    }
}
