/*
 * Server object whose constructor clears, after the blanket deactivations, only the Name and
 * LoggingLevel Gemini2Poco Ignore flags and the LoggingLevel Poco2Gemini one.
 */
using TC;
using MelvoRa.Gemini;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public class ToolServer4Eventlog : ToolServer
    {
        public ToolServer4Eventlog()
        {
            DeactivateAllGemini2Poco();
            this.Name_Gemini2Poco_Ignore = false;
            this.LoggingLevel_Gemini2Poco_Ignore = false;
            this.DeactivateAllPoco2Gemini();
            this.LoggingLevel_Poco2Gemini_Ignore = false;
        }

    }
}
