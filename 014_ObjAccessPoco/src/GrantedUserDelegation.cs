/*
 * Delegation whose constructor marks Comment and DisplayName as Gemini2Poco-ignored, clears import
 * and export reference handling and calls DeactivateAllPoco2Gemini.
 */
using Newtonsoft.Json;

namespace ObjAccess.Poco
{
    public class GrantedUserDelegation : Delegation
    {
        public GrantedUserDelegation()
        {
            this.Comment_Gemini2Poco_Ignore = true;
            this.DisplayName_Gemini2Poco_Ignore = true;
            this.ImportReferenceHandling.Clear();
            this.DeactivateAllPoco2Gemini();
            this.ExportReferenceHandling.Clear();
        }
    }
}
