/*
 * Declares synchronous operations on master configurations, covering these areas: create, read,
 * update and delete with single and batch removal, role lookup and assignment, and
 * security-context reset and update. It also covers an editing flow built from configuration
 * names, a configuration lock, download and upload, and applying configurations to tenants.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using System.Collections.Generic;
using System.Net.Http;
using TNT.Poco;
using MelvoRaRole = ObjAccess.Poco.Role;

namespace MelvoRa.Msx.Frontend.Webclient.Administration
{
    public interface IMasterConfigsService
    {
        SellenorList<MasterConfig> GetAll();
        MasterConfig GetSingle(long id);
        MasterConfig CreateSingle(MasterConfig tnt);
        MasterConfig UpdateSingle(long id, MasterConfig tnt);
        /// <summary>
        /// remove_data defaults to false in both delete forms, and the batch form returns a
        /// DeleteMultipleResult.
        /// </summary>
        void DeleteSingle(long id, bool remove_data = false);
        DeleteMultipleResult DeleteMulti(IEnumerable<long> ids, bool remove_data = false);
        List<MelvoRaRole.ReferenceObject> GetRoles(long id, RequestDirRoles request);
        List<MelvoRaRole.ReferenceObject> AddDirectoryItemsToRole(long id, TenantRequestAddToRole request);
        void ResetSingleSecurityContext(long id);
        void UpdateSingleSecurityContext(long id);
        void UpdateAllSecurityContext();
        IEnumerable<ConfigurationName> GetMasterConfigsToEdit();
        ConfigurationProcessingToken EditConfig(string config_id);
        ObjAccess.Poco.DirectoryItem LockedBy();
        /// <summary>
        /// steal defaults to false. LockedBy returns a DirectoryItem, and UnlockConfiguration takes
        /// no arguments.
        /// </summary>
        void LockMasterConfiguration(bool steal = false);
        void UnlockConfiguration();
        HttpResponseMessage DownloadConfiguration();
        /// <summary>
        /// force defaults to false, and the uploaded bytes arrive wrapped in a
        /// RequestWithByteArray.
        /// </summary>
        void UploadMasterConfiguration(RequestWithByteArray req, bool force = false);
        /// <summary>
        /// Both apply methods take a redirect URL, default verbose to false and waittime_s to -1,
        /// and return a raw HttpResponseMessage.
        /// </summary>
        HttpResponseMessage ApplyConfig(IReadOnlyCollection<long> tenantIds, long id, string redirectUrl, bool verbose = false, int waittime_s = -1);
        HttpResponseMessage ApplyMultiConfig(IReadOnlyCollection<long> masterConfigIds, string redirectUrl, bool verbose = false, int waittime_s = -1);
    }
}
