namespace TC.Poco
{
    /// <summary>
    /// Reads DisplayName and Active and writes back only Active.
    /// </summary>
    public class JobBase4SetActive : JobBase
    {
        public JobBase4SetActive()
        {
            DeactivateAllGemini2Poco();
            DisplayName_Gemini2Poco_Ignore = false;
            Active_Gemini2Poco_Ignore = false;
            DeactivateAllPoco2Gemini();
            Active_Poco2Gemini_Ignore = false;
        }
    }
}
