/*
 * Tenant-specific directory item that adds nothing to its DirectoryItem base.
 */
namespace ObjAccess.Poco
{
    public class DirectoryItem4Tenant : DirectoryItem
    {
        public DirectoryItem4Tenant()
        {
        }
    }
}
