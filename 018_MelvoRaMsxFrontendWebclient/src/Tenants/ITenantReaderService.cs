using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
    /// <summary>
    /// The service to read tenants.
    /// It works only with unloaded security contexts.
    /// </summary>
    public interface ITenantReaderService
    {
        /// <summary>
        /// Gets a tenant by the identifier.
        /// </summary>
        /// <param name="tenantId">The identifier that is unique for every tenant.</param>
        /// <param name="provisionedOrRevokedOnly">Gets tenants that are not blocked.</param>
        /// <param name="checkForLogid">For checks the user tenant information is provided and validated. (Needs authentication)</param>
        /// <returns>Returns the tenant.</returns>
        Tenant GetTenant(string tenantId, bool provisionedOrRevokedOnly, bool checkForLogid = false);

        /// <summary>
        /// Provides the entities of customers (tenants), that are currently in progress.
        /// </summary>
        /// <remarks>A tenant is in progress if is managed by the activated package (see MasterData*.xml and Src\*steps). 
        /// A tenant will go in progress if the status is 'Provisioned'. It will be no more in progress if 
        /// the status is 'ReadyForMsx' despite that the cleanup is still to be done. At least if status 'Revoked' is reached
        /// the tenant is not any more in progress.</remarks>
        /// <returns>A list of in progress customers.</returns>
        System.Collections.Generic.IList<Tenant> GetProvisionedTenants();
    }
}
