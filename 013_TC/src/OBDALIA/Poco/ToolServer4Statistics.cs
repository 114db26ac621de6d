/*
 * Server object whose constructor clears only the Name, IPAddress and Comment Gemini2Poco Ignore
 * flags, and no Poco2Gemini flag, after the blanket deactivations.
 */
using TC;
using MelvoRa.Gemini;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public class ToolServer4Statistics : ToolServer
    {
        public ToolServer4Statistics()
        {
            DeactivateAllGemini2Poco();
            this.Name_Gemini2Poco_Ignore = false;
            this.IPAddress_Gemini2Poco_Ignore = false;
            this.Comment_Gemini2Poco_Ignore = false;
            this.DeactivateAllPoco2Gemini();
        }

    }
}
