using System.Linq.Expressions;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    public class TrailerPolicy : JobBase
    {

        #region public fields
        #endregion

        #region constructor
        #endregion

        #region ImportFromGeminiObject
        /// <summary>
        /// Creation requires at least one footer or attachment; a null list and an empty list count
        /// the same.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            if (Footers is null || Footers.Count == 0) {
                if (Attachments is null || Attachments.Count == 0) {
                    msg = "Must provide either 'Footers' OR 'Attachments'";
                    return false;
                }
            }
            return true;
        }
        #endregion

    }
}
