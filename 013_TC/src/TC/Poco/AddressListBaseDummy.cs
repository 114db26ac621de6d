using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    // Dummy AddressListBase class used for UpdateByObject which uses only the
    // LastModDate for updating. This class is derived only for two reasons:
    // - to hide all members of the real AddressListBase except the LastModDate
    //   which is inherited from TenantOverride
    // - To assure that no other thing can slip outside which could happen
    //   otherwise as a member of the real AddressListBase class would be
    //   forgotten to DeactivateAllPoco2Gemini
    //
    // This DTO should be used with AddressListGlobal.UpdateByObject().
    public class AddressListBaseDummy : AddressListBase
    {
        public AddressListBaseDummy()
                : base()
        {
#pragma warning disable 0618
            // Warning 0618 flags an obsolete member; the suppression covers only this assignment.
            IgnoreMissingLastModDate = true;
#pragma warning restore 0618
            // Both copy directions are switched off and both reference tables are emptied, so no
            // member or referenced object of AddressListBase is copied in or out.
            DeactivateAllGemini2Poco();
            ImportReferenceHandling.Clear();
            DeactivateAllPoco2Gemini();
            ExportReferenceHandling.Clear();
        }
    }
}
