/*
 * Declares synchronous server administration, covering these areas: create, read, update and
 * delete, provisioning, deploying and undeploying tenants, and moving all tenants to another
 * server. It also covers deactivation, role assignment, configuration editing, license transfer
 * and security-context updates. Single-server and multi-server forms of an action sit side by
 * side, and the multi forms take lists of ids.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using System.Collections.Generic;
using System.Net.Http;
using MelvoRaRole = ObjAccess.Poco.Role;

namespace MelvoRa.Msx.Frontend.Webclient.Administration
{
    public interface IServerManager
    {
        SellenorList<TNT.Poco.Server> GetAll();
        TNT.Poco.Server GetSingle(long id);
        TNT.Poco.Server CreateSingle(TNT.Poco.ServerForCreation poco);
        /// <summary>
        /// CreateSingle returns the created Server, whereas this provisioned variant returns an
        /// HttpResponseMessage.
        /// </summary>
        HttpResponseMessage CreateSingleProvisioned(TNT.Poco.ServerForCreation poco);
        TNT.Poco.Server UpdateSingle(long id, TNT.Poco.Server tnt);
        void DeleteSingle(long id, bool force = false, bool removeData = false);
        /// <summary>
        /// force and removeData both default to false in the single and batch deletes.
        /// </summary>
        DeleteMultipleResult DeleteMulti(IEnumerable<long> ids, bool force = false, bool removeData = false);
        TNT.Poco.Server ProvisionSingle(long id, bool reset = false);
        /// <summary>
        /// Batch provisioning and batch deactivation return ServerForStateChange entries instead of
        /// full Server objects.
        /// </summary>
        SellenorList<TNT.Poco.ServerForStateChange> ProvisionMulti(List<long> serverIds, bool reset = false);
        /// <summary>
        /// Deploy, undeploy and move-all each take a redirect URI, default verbose to false and
        /// waittimeInSeconds to -1, and return an HttpResponseMessage.
        /// </summary>
        HttpResponseMessage DeploySingle(long id, List<long> tenantIds, string redirectUri, bool verbose = false, int waittimeInSeconds = -1);
        HttpResponseMessage DeployMulti(List<long> serverIds, string redirectUri, bool verbose = false, int waittimeInSeconds = -1);
        void SendConfiguration(long id);
        HttpResponseMessage UndeploySingle(long id, List<long> tenantIds, string redirectUri, bool verbose = false, int waittimeInSeconds = -1);
        HttpResponseMessage UndeployMulti(List<long> serverIds, string redirectUri, bool verbose = false, int waittimeInSeconds = -1);
        List<TNT.Poco.Server.ReferenceObject> GetOtherServers(long id);
        HttpResponseMessage MoveAllTenantsToOtherServer(long fromId, long toId, string redirectUri,
            bool verbose = false, int waittimeInSeconds = -1);
        TNT.Poco.Server DeactivateSingle(long id);
        SellenorList<TNT.Poco.ServerForStateChange> DeactivateMulti(List<long> serverIds);
        List<MelvoRaRole.ReferenceObject> GetRoles(long id, RequestDirRoles request);
        List<MelvoRaRole.ReferenceObject> AddDirectoryItemsToRole(long id, TenantRequestAddToRole request);
        IEnumerable<ConfigurationName> GetServerConfigsToEdit();
        ConfigurationProcessingToken EditConfig(string configId);
        /// <summary>
        /// A license is uploaded wrapped in a RequestWithByteArray but downloaded as a plain byte
        /// array.
        /// </summary>
        void UploadLicense(long id, RequestWithByteArray data);
        byte[] DownloadLicense(long id);
        void UploadSpecialLicense(long id, RequestWithByteArray data);
        void ResetSingleSecurityContext(long id);
        void UpdateSingleSecurityContext(long id);
        void UpdateAllSecurityContext();
    }
}
