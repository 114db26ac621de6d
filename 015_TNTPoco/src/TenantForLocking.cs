/*
 * Tenant variant for writing back only LockedConfigBy: its constructor switches off the other
 * field exports and empties the reference export map.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TNT.Poco {
    public  class TenantForLocking : Tenant
    {
        public TenantForLocking() { 
            DeactivateAllPoco2Gemini();
            LockedConfigBy_Poco2Gemini_Ignore = false;
            ExportReferenceHandling.Clear();
            ServerStates_Poco2Gemini_AsCustom = false;
        }
    }
}
