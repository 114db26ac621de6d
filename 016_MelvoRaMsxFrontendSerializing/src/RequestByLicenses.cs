/*
 * Request carrying an optional list of license names. RequestFiltered, RequestRemoveLicense and
 * RequestResetLicense extend it.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Serializing
{
    public class RequestByLicenses
    {
        public List<string>? LicenseNames { get; set; }
    }
}
