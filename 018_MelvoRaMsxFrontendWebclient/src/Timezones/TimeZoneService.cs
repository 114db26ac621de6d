/*
 * Lists the host system's time zones as a dictionary keyed by zone Id; ToDictionary throws on a
 * duplicate Id.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Timezones
{
    public class TimeZoneService : ITimeZoneService
    {
        public IDictionary<string, System.TimeZoneInfo> GetAllSystemTimeZones()
        {
            return System.TimeZoneInfo.GetSystemTimeZones().ToDictionary(tz => tz.Id);
        }
    }
}
