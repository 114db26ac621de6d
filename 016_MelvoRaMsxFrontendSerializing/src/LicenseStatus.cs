/*
 * Holds license usage counts for Newtonsoft.Json output, where the nullable totals and DisplayName
 * are left out when null. It also rates a single per-user license as Good, Warn or Bad. GetStatus
 * does this by comparing the license's ValidFrom and ValidUntil with a given current time and
 * warning period.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Frontend.Serializing
{
    public class LicenseStatus
    {
        public string? LicenseName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? DisplayName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? AvailableLicenses { get; set; }
        public long UsedLicenses { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? GoodLicenses { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? BadLicenses { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? WarnLicenses { get; set; }

        public enum Status
        {
            Good = 0,
            Warn = 1,
            Bad = 2
        }

        /// <summary>
        /// A license with neither bound set is Good. A start in the future is Bad before the end is
        /// looked at. Example: with now at day 10 and a warn_period of 5 days, ValidUntil day 8
        /// gives Bad, day 12 gives Warn (it is below day 15) and day 20 gives Good.
        /// </summary>
        public static Status GetStatus(DBSchema.PerUserLicense l, SellenorDateTime now, SellenorDuration warn_period)
        {
            if (l.ValidFrom.IsInvalid && l.ValidUntil.IsInvalid)
            {
                return Status.Good;
            }

            if (!l.ValidFrom.IsInvalid && l.ValidFrom > now)
            {
                return Status.Bad;
            }
            else if (!l.ValidUntil.IsInvalid)
            {
                if (l.ValidUntil < now)
                {
                    return Status.Bad;
                }
                else if (l.ValidUntil < (now + warn_period))
                {
                    return Status.Warn;
                }
            }
            return Status.Good;
        }
    }
}
