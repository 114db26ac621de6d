/*
 * Edit variant that drops all import and export reference handling and never writes PatternType.
 * SetForNegativeId narrows export further, to Active, AllowOverride and Comment only.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    public class TrailerPositionPatternEdit : TC.Poco.TrailerPositionPattern
    {
        public TrailerPositionPatternEdit() : base()
        {
            ImportReferenceHandling.Clear();
            ExportReferenceHandling.Clear();
            PatternType_Poco2Gemini_Ignore = true;
        }
        public void SetForNegativeId()
        {
            DeactivateAllPoco2Gemini();
            Active_Poco2Gemini_Ignore = false;
            AllowOverride_Poco2Gemini_Ignore = false;
            Comment_Poco2Gemini_Ignore = false;
        }
    }
}
