/*
 * Narrows a trailer policy for reordering: import reads only DisplayName, Active and Priority,
 * export writes only Priority, and every export reference entry is cleared.
 */
using System.Linq.Expressions;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    public class TrailerPolicy4Reorder : TrailerPolicy
    {

        #region public fields
        #endregion

        #region constructor
        public TrailerPolicy4Reorder()
        {
            DeactivateAllGemini2Poco();
            DisplayName_Gemini2Poco_Ignore = false;
            Active_Gemini2Poco_Ignore = false;
            Priority_Gemini2Poco_Ignore = false;
            DeactivateAllPoco2Gemini();
            Priority_Poco2Gemini_Ignore = false;
            ExportReferenceHandling.Clear();
        }
        #endregion

    }
}
