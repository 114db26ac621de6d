using MelvoRa.Gemini;
using MelvoRa.Msx.Directory;
using System.Collections.Generic;
using TC;
using TNT;
using static TNT.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
    /// <summary>
    /// This services manages all tenant related actions.
    /// </summary>
    public interface ITenantService
    {
        /// <summary>
        /// Determines whether the specified tenant identifier is the identifier of the master tenant.
        /// </summary>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <returns>
        ///   <c>true</c> if the specified tenant identifier is the master tenant identifier; otherwise, <c>false</c>.
        /// </returns>
        bool IsMasterTenantId(string tenantId);

        /// <summary>
        /// Separates the combined identifier.
        /// </summary>
        /// <param name="combinedId">The combined identifier.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <param name="geminiId">The gemini identifier.</param>
        void SeparateTenantId(string combinedId, out string tenantId, out string geminiId);
        /// <summary>
        /// Separates the combined identifier.
        /// </summary>
        /// <param name="combinedId">The combined identifier.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <param name="geminiId">The gemini identifier.</param>
        bool TrySeparateTenantId(string combinedId, out string tenantId, out string geminiId);

        /// <summary>
        /// Gets the database connection template.
        /// The returned template contains login credentials for testing purposes only.
        /// </summary>
        /// <param name="databaseType">The database type, the tenant should be working with.</param>
        /// <returns>
        /// The connection as object.
        /// </returns>
        TNT.Poco.DatabaseConnection GetDatabaseConnectionTemplate(DatabaseType databaseType);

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
        IList<Tenant> GetProvisionedTenants();

        /// <summary>
        /// Gets tenant by login name.
        /// </summary>
        /// <param name="username">The username used for login.</param>
        /// <returns>
        /// The tenant.
        /// </returns>
        Tenant GetTenantForLogin(string username);

        /// <summary>
        /// Validates a token.
        /// </summary>
        /// <param name="token">The token data for validation.</param>
        /// <param name="reason">The reason why the request was denied.</param>
        /// <returns>
        /// The token with extremely useful information.
        /// </returns>
        Token ValidateToken(string token, out string reason);

        /// <summary>
        /// Removes the data for master configuration.
        /// </summary>
        /// <param name="configId">The configuration identifier.</param>
        void RemoveDataForMasterConfig(string configId);

        /// <summary>
        /// Removes the data for master configurations.
        /// </summary>
        /// <param name="identifiers">The configuration ids.</param>
        void RemoveDataForMasterConfigs(IEnumerable<string> identifiers);

        /// <summary>
        /// Removes the data for server configurations.
        /// </summary>
        /// <param name="configId">The configuration identifier.</param>
        void RemoveDataForServerConfig(string configId);

        /// <summary>
        /// Removes the data for server configurations.
        /// </summary>
        /// <param name="identifiers">The configuration ids.</param>
        void RemoveDataForServerConfigs(IEnumerable<string> identifiers);

        /// <summary>
        /// Gets the master configuration from the database.
        /// </summary>
        /// <param name="configId">The configuration identifier.</param>
        MasterConfig GetMasterConfig(string configId);

        /// <summary>
        /// Gets the server configuration.
        /// </summary>
        /// <param name="configId">The configuration identifier.</param>
        Server GetServer(string configId);

        /// <summary>
        /// Creates the initial entity that stores data stores tenant data.
        /// </summary>
        /// <param name="context">The Gemini database context.</param>
        /// <param name="tenant">The tenant data provided by the client.</param>
        /// <param name="isTenantConfig">Activates single tenant mode.</param>
        /// <param name="databaseConnection">Returns the tenant database.</param>
        /// <param name="dedicatedServer">Returns the server.</param>
        TenantProvisioned CreateTenantData(SellenorDBContext context, Tenant tenant, bool isTenantConfig, out DBConnection databaseConnection, out ToolServer dedicatedServer);

        /// <summary>
        /// Updates the tenant data.
        /// </summary>
        /// <param name="context">The Gemini database context.</param>
        /// <param name="existing">The tenant data stored in the database.</param>
        /// <param name="tenant">The tenant data provided by the client.</param>
        /// <param name="isTenantConfig">Activates single tenant mode.</param>
        /// <param name="databaseConnection">Returns the tenant database.</param>
        /// <param name="dedicatedServer">Returns the server.</param>
        /// <param name="invalidateDb">gets a value indicating whether the database should be invalidated</param>
        void UpdateTenantData(SellenorDBContext context, TenantProvisioned existing, Tenant tenant, bool isTenantConfig, out DBConnection databaseConnection, out ToolServer dedicatedServer, out bool invalidateDb);

        /// <summary>
        /// Adds the tenant data.
        /// </summary>
        /// <param name="context">The Gemini database context.</param>
        /// <param name="tenant">The tenant data provided by the client.</param>
        /// <param name="databaseConnection">Returns the tenant database.</param>
        /// <param name="dedicatedServer">Returns the server.</param>
        void AddTenantData(SellenorDBContext context, Tenant tenant, out DBConnection databaseConnection, out ToolServer dedicatedServer);

        /// <summary>
        /// Merges the tenant data.
        /// </summary>
        /// <param name="tenant">tenant data provided by the client</param>
        /// <param name="context">The Gemini database context.</param>
        /// <param name="mergeFunction">The function for merging the fields of the tenants.</param>
        /// <param name="resetAddresses">gets a value indicating whether the addresses should be reset</param>
        /// <param name="invalidateDb">gets a value indicating whether the database should be invalidated</param>
        void UpdateTenant(Tenant tenant, SellenorDBContext context, System.Action mergeFunction, bool resetAddresses, out bool invalidateDb);

        /// <summary>
        /// Updates the tenant configuration.
        /// This method adds neccessary references if the given data access object detects null.
        /// For example if the tenant database is not set, it will be added to the tenant configuration.
        /// </summary>
        /// <param name="context">The Gemini database context.</param>
        /// <param name="tenant">The tenant data provided by the client.</param>
        /// <param name="db">The DB connection setting for the tenant's database.</param>
        /// <param name="dedicatedServer">Returns the server.</param>
        /// <param name="resetAddresses">gets a value indicating whether the addresses should be reset</param>
        void UpdateTenantConfig(SellenorDBContext context, Tenant tenant, DBConnection db, ToolServer dedicatedServer, bool resetAddresses);

        /// <summary>
        /// Uploads the tenant data.
        /// </summary>
        /// <param name="tenant">The tenant.</param>
        /// <param name="reset">gets a value indicating whether the tenant data should be reset before uploading the tenant</param>
        void UploadTenantData(Tenant tenant, bool reset);

        /// <summary>
        /// Checks the tenant id of tenant context against a requested tenant id
        /// </summary>
        /// <param name="context">the file</param>
        /// <param name="tenantId">the tenant id</param>
        /// <returns>the tenant match result</returns>
        TenantMatchResult CheckConfigContextForTenantMatch(SellenorDBContext context, string tenantId);
    }
}
