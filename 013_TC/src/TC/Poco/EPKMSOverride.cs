/*
 * Copies the override values from an EPKMS poco into a tenant override, with the modification date
 * handled differently for transient overrides.
 */
using MelvoRa.Gemini;

namespace TC.Poco
{
    public class EPKMSOverride : TenantOverride
    {
        private readonly bool _isTransient;

        public EPKMSOverride(bool isTransient = false)
        {
            _isTransient = isTransient;
        }

        public void Import(EPKMS epKeyManager)
        {
            // A transient override ignores a missing modification date instead of taking
            // LastModDateOverride.
            if (_isTransient)
                IgnoreMissingLastModDate = true;
            else
                LastModDate = epKeyManager.LastModDateOverride;
            // Only an explicit false stops here; a null OverrideEnabled still copies Tenant and
            // both certificate settings.
            if (epKeyManager.OverrideEnabled == false) return;
            Tenant = epKeyManager.Tenant;
            NoRetryOnPendingCertReq = epKeyManager.NoRetryOnPendingCertReq;
            CountExistingCertificates = epKeyManager.CountExistingCertificates;
        }
    }
}
