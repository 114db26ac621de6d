/*
 * Records the last consented app id for a tenant identifier.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface IConsentTenantUpdater
    {
        void UpdateLastConsentedId(string tenantIdentifier, string consentAppId);
    }
}
