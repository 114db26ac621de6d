/*
 * Input for previewing an absence notification: absentee, deputy, subject, start and end dates
 * with a timezone name, and two optional flags. Every member is nullable. The nested User type
 * names a person by display name and directory identifier.
 */
using System;

namespace MelvoRa.Msx.Frontend.Serializing
{
    public class RequestNotificationPreview
    {
        public User? Absentee { get; set; }
        public User? Deputy { get; set; }
        public string? Subject { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string? Timezone { get; set; }
        public bool? ResolveImages { get; set; }
        public bool? ForOneTimeAbsence { get; set; }

        public class User
        {
            public string? DisplayName { get; set; }
            public string? DirectoryIdentifier { get; set; }
        }
    }
}
