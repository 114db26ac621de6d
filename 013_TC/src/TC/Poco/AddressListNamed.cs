using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    // Base class to represent a named (i.e. stored in DB) addresslist.
    //
    // This DTO should be used with
    // - AddressListGlobal.Insert()
    // - AddressListGlobal.Get()
    // - AddressListGlobal.Update()
    // - AddressListGlobal.Delete()
    public class AddressListNamed : AddressListBase
    {
        // Call this if this DTO is used for overriding
        //
        // 2024-02-26 added optional overrideOption parameter
        public void PrepareForOverride(OverrideOption? overrideOption = null)
        {
            // Null clears an option left by an earlier call. Clearing before adding leaves
            // Override as the only exported reference, so repeated calls never accumulate entries.
            OverrideOption = overrideOption;
            DeactivateAllPoco2Gemini();
            // Export the override as containment, also if empty.
            ExportReferenceHandling.Clear();
            ExportReferenceHandling[AddressListGlobal.MemberSchema.Override] = ExportInfo.CreateContainment();
        }

        // Call this if this DTO is used for editing
        public void PrepareForEditSimple()
        {
            // Like PrepareForOverride, but nothing is re-added, so no referenced object is
            // exported.
            DeactivateAllPoco2Gemini();
            ExportReferenceHandling.Clear();
        }
    }
}
