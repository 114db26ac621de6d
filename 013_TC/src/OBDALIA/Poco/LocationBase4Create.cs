/*
 * Location variant for creation: it clears both ignore flags and sets null reference-handling
 * entries for the external and mail data members, which PrepareForTenant later removes.
 */
using TC;
using System.Collections.Generic;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public class LocationBase4Create : LocationBase
    {
        public LocationBase4Create()
        {
            LocType_Poco2Gemini_Ignore = false;
            Path_Poco2Gemini_Ignore    = false;

            // remove external refs so that during transmission, no ids are lost
            ExportReferenceHandling[FileSystemLocation.MemberSchema.ExternalDB ] = null;
            ExportReferenceHandling[FileSystemLocation.MemberSchema.MailDataDB] = null;
        }

        /// <summary>
        /// Removing the two keys deletes the null entries set by the constructor instead of
        /// overwriting them, so call it after transmission.
        /// </summary>
        public void PrepareForTenant( )
        {
            // insert back external refs
            ExportReferenceHandling.Remove(FileSystemLocation.MemberSchema.ExternalDB);
            ExportReferenceHandling.Remove(FileSystemLocation.MemberSchema.MailDataDB);
        }
    }
}
