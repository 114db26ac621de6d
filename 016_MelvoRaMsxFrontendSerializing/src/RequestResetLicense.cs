/*
 * Combines license names with a list of users and an optional validity window. HasFrom and
 * HasUntil are separate flags alongside the nullable dates, and Timezone carries the zone as text.
 */
using ObjAccess.Poco;
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Serializing
{
    public class RequestResetLicense : RequestByLicenses
    {
        public List<DirectoryItem>? Users { get; set; }

        public bool HasFrom { get; set; }
        public DateTime? ValidFrom { get; set; }
        public bool HasUntil { get; set; }
        public DateTime? ValidUntil { get; set; }
        public string? Timezone { get; set; }
    }
}
