using TC;

namespace OBDALIA.Poco
{
    using TC.Poco;
   /// <summary>
   /// This class refers to the TrailerDocument Poco. It reads only the display name and the active flag
   /// and writes back only the active flag.
   /// </summary>
   public class TrailerDocument4SetActive : TrailerDocument
   {
      /// <summary>
      /// Each DeactivateAll call comes before the flags set after it, so those flags are the only
      /// ones left active for that direction.
      /// </summary>
      public TrailerDocument4SetActive() : base()
      {
         // Change the deactivated tabs or properties if neccessary.
         // Ative only tables/properties you are using in the Poco!!!
         // Otherwise, the error message tells you what else to activate.

         DeactivateAllGemini2Poco();
         // Activating a table updates all properties of the corresponding ModelClass at Gemini read calls.
         DisplayName_Gemini2Poco_Ignore = false;     // TrailerDocument_Tab.DisplayName
         Active_Gemini2Poco_Ignore = false;     // TrailerDocument_Tab.Active

         ImportReferenceHandling.Clear();

         // A write sends only the Active flag, so the display name loaded above is never written
         // back.
         DeactivateAllPoco2Gemini();
         // Change the active property to re-activate the table(s).
         Active_Poco2Gemini_Ignore = false;  // TrailerDocument_Tab.Active

         ExportReferenceHandling.Clear();
      }
   } // TrailerDocument4SetActive
}
