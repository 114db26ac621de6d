using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using System.Collections.Generic;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.MasterConfigs
{
    /// <summary>
    /// Master config management, for each tenant there is a db with configname=TempMasterTenant
    /// </summary>
    public interface IMasterConfigManager
    {
        /// <summary>
        /// Updates the tenant that have their db changed
        /// </summary>
        /// <param name="tenants">List of tenant but only the changed ones are updated</param>
        /// <param name="when">When there are changes</param>
        void UpdateChangedTenants(IList<Tenant> tenants, SellenorDateTime when);
        /// <summary>
        /// Gets tenant database from a master config(db with name=profile name)
        /// </summary>
        /// <param name="masterConfig">The master config</param>
        SellenorDBContext GetMasterConfigContext(MasterConfig masterConfig);

    }
}
