/*
 * Returns the directory items that act as accessors for a user. GetDirectoryAccessors defaults the
 * user to null. The NoCache variants can target another tenant or a config by id string; the
 * server variant also takes its id through a parameter named configId.
 */
using System.Collections.Generic;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface IAccessorsManager
    {
        IList<DirectoryItem> GetDirectoryAccessors(User user = null);
        IList<DirectoryItem> GetAccessors(User user);
        IList<DirectoryItem> GetAccessorsNoCache(User user);
        IList<DirectoryItem> GetAccessorsNoCacheForOtherTenant(User user, string tenantId);
        IList<DirectoryItem> GetAccessorsNoCacheForMasterConfig(User user, string configId);
        IList<DirectoryItem> GetAccessorsNoCacheForServer(User user, string configId);
    }
}
