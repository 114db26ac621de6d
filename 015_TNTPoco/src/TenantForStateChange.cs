/*
 * Tenant variant for writing back State. Its constructor switches off the other field exports and
 * empties the reference export map. It then re-adds ServerStates with ExportData set, which must
 * come after Clear to survive.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using MemberSchema = TNT.Tenant.MemberSchema;

namespace TNT.Poco {
    public  class TenantForStateChange : Tenant
    {
        public TenantForStateChange() { 
            DeactivateAllPoco2Gemini();
            State_Poco2Gemini_Ignore = false;
            ExportReferenceHandling.Clear();
            ServerStates_Poco2Gemini_AsCustom = false;
            ExportReferenceHandling[MemberSchema.ServerStates] = new ExportInfo() { ExportData = true };
        }
    }
}
