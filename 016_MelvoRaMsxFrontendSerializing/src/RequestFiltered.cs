/*
 * Extends the license-name request with optional status, date and e-mail prefix criteria.
 * UseValidityTimeframe starts as true.
 */
using System;

namespace MelvoRa.Msx.Frontend.Serializing
{
    public class RequestFiltered : RequestByLicenses
    {
        public long? Status { get; set; }
        public bool UseValidityTimeframe { get; set; } = true;
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidUntil { get; set; }
        public DateTime? InvalidBefore { get; set; }
        public string? EmailStartWith { get; set; }
    }
}
