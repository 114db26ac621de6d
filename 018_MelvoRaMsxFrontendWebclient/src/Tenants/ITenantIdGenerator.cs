using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
    /// <summary>
    /// This service is designed to generate the combined identifier of the tenant.
    /// </summary>
    public interface ITenantIdGenerator
    {
        /// <summary>
        /// Combines the tenant and gemini identifiers.
        /// </summary>
        /// <param name="tenant">Tenant that is probably already filled with an identifier.</param>
        /// <param name="geminiId">Id that was created in the data context currently using.</param>
        /// <returns>Combined id.</returns>
        string GenerateId(Tenant tenant, long geminiId);
    }
}
