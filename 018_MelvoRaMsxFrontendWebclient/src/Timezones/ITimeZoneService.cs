namespace MelvoRa.Msx.Frontend.Webclient.Timezones
{
    using System.Collections.Generic;

    /// <summary>Service for working with time zones</summary>
    public interface ITimeZoneService
    {
        /// <summary>Gets a dictionary of all registered system time zones</summary>
        IDictionary<string, System.TimeZoneInfo> GetAllSystemTimeZones();
    }
}
