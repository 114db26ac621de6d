using System;
using Newtonsoft.Json;

namespace TNT.Poco
{
    /// <summary>
    /// Master configuration as the web client sends it: the Config members plus the date of the
    /// configuration's last change, which the web client fills after loading.
    /// </summary>
    public class MasterConfig : Config
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastChangedDate;
    }

    /// <summary>
    /// Master config variant whose export writes only LockedBy, as TenantForLocking does.
    /// </summary>
    public class MasterConfigForLocking : MasterConfig
    {
        public MasterConfigForLocking()
        {
            DeactivateAllPoco2Gemini();
            LockedBy_Poco2Gemini_Ignore = false;
            ExportReferenceHandling.Clear();
        }
    }
}
