using TC;

namespace OBDALIA.Poco
{
    using TC.Poco;
   /// <summary>
   /// This class is used to load a document overriding the standard texts in the document
   /// namespace/key/id.
   /// </summary>
   public class TrailerDocumentOverride : TenantOverride
   {
      private readonly bool _isTransient;

      /// <summary>
      /// By default the record is treated as persistent, so Import applies the LastModDate
      /// concurrency check.
      /// </summary>
      public TrailerDocumentOverride( bool isTransient = false )
      {
         _isTransient = isTransient;
      }  

      /// <summary>
      /// trailerDocument is read before any check, so it must not be null.
      /// </summary>
      public void Import( TrailerDocument trailerDocument )
      {
         // This runs before the OverrideEnabled check, so the concurrency setting holds even when
         // no text is copied.
         if ( _isTransient )
         {
            // Do not check for the LastModDate (which is not there in TransientAccess)
            IgnoreMissingLastModDate   = true;
         }
         else
         {
            // The LastModDate has to fit, otherwise somebody already modified the record.
            LastModDate                = trailerDocument.LastModDateOverride;
         } // else

         // Copy the texts of the description fields to the TenantOverride entity. When OverrideEnabled is
         // false, nothing is copied and only the standard texts are shown.
         if ( trailerDocument.OverrideEnabled == false )
            return;

         // Values are assigned as they are, nulls included, and overwrite whatever the override
         // held.
         BodyHtml                   = trailerDocument.BodyHtml;
         BodyText                   = trailerDocument.BodyText;
         RtfFromHtml                = trailerDocument.RtfFromHtml;
         UserDefinedPlainText       = trailerDocument.UserDefinedPlainText;
         Images                     = trailerDocument.Images;
      }

   } // TrailerDocumentOverride
}
