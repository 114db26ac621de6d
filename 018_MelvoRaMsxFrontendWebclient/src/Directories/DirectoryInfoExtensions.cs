/*
 * Fills a directory info object with a description of a directory and chooses which directory
 * initialization parameters the shared directory service reads from.
 */
using MelvoRa.Msx.Directory;


namespace MelvoRa.Msx.Frontend.Webclient.Directories
{
    public static class DirectoryInfoExtensions
    {
        public static void FillDirectoryInfo(this IDirectoryInfo info, bool multiTenant, IDirectoryInitParametersFactory directoryInitParametersFactory)
        {
            // In multi-tenant mode, fixed placeholder values are set and the factory is never
            // called.
            if (multiTenant)
            {
                info.DisplayName = "Multi tenant";
                info.DirectoryTypeName = "*";
                return;
            }

            DirectoryServices.FillDirectoryInfo(directoryInitParametersFactory.CreateInstance(), info);
        }

        /// <summary>
        /// A null tenant selects the master parameters. Otherwise the parameters are looked up by
        /// the tenant's identifier.
        /// </summary>
        public static void FillDirectoryInfo(this IDirectoryInfo info, TNT.Tenant tenant, IDirectoryInitParametersFactory directoryInitParametersFactory) =>
            DirectoryServices.FillDirectoryInfo(tenant == null ? directoryInitParametersFactory.ForMaster() : directoryInitParametersFactory.ByTenantId(tenant.Identifier, ObjAccess.Root.TokenType.Tenant), info);
    }
}
