using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    // Base class to represent an override to an (either global or tenant)
    // addresslist
    public class AddressListOverride : TenantOverride
    {
        /// <summary>
        /// Fixed at construction. In Import it decides between tolerating a missing LastModDate and
        /// taking the source's LastModDateOverride.
        /// </summary>
        private readonly bool _isTransient;

        public AddressListOverride(bool isTransient = false)
        {
            _isTransient = isTransient;
        }

        // This method sets the tenant overriding relevant information at the
        // AddressListOverride from an AddressListNamed.
        //
        // This DTO should be used with AddressListTenant.InsertOverride()
        public void Import(AddressListNamed addressList)
        {
            if (_isTransient)
#pragma warning disable 0618
                IgnoreMissingLastModDate = true; // needed for addressspace-interface and transient addresslist
#pragma warning restore 0618
            else
                LastModDate = addressList.LastModDateOverride;

            // if OverrideEnabled not set in the GUI no pollution of the tenant override
            // must take place
            if (addressList.OverrideEnabled == false)
                return;

            // Reached only when OverrideEnabled is not false. The LastModDate handling above runs
            // either way, even for a disabled override.
            Patterns     = addressList.Patterns;
            ChildrenList = addressList.ChildrenList;
        }
    }
}
