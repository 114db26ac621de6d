using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MelvoRa.Msx.Frontend.Webclient.Data;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using TNT.Poco;
using ObjAccess.Poco;
using MelvoRa.Gemini.Poco;
using TC.Poco;
using DirectoryConnection = TNT.Poco.DirectoryConnection;

namespace MelvoRa.Msx.Frontend.Webclient.Administration
{
    /// <summary>
    /// Contract for tenant administration: listing, CRUD, provisioning, deployment, revocation,
    /// directory and database connection templates, security context upkeep and license or LDIF
    /// transfer. Members that take a single id act on one tenant, and the Multi variants take a
    /// list of ids and report per tenant.
    /// </summary>
    public interface ITenantManager
    {
        /// <summary>
        /// Gets tenants with information about tenants
        /// </summary>
        /// <param name="paging">Gets paged list when given</param>
        /// <param name="useConsentedIfNecessary">Use consented tenant info if tenantids cannot be read from directory</param>
        /// <returns>List of tenants</returns>
        SellenorList<TNT.Poco.Tenant> GetAll(TenantPagingOptions paging = null, bool useConsentedIfNecessary = false, ViewMode viewMode = ViewMode.Detailed);
        /// <summary>
        /// Gets the tenant by the internal id
        /// </summary>
        /// <param name="id">the internal id of the tenant</param>
        /// <returns>the related tenant</returns>
        TNT.Poco.Tenant GetSingle(long id);
        /// <summary>
        /// Creates a new tenant
        /// </summary>
        /// <param name="tnt"></param>
        /// <returns></returns>
        TNT.Poco.Tenant CreateSingle(TNT.Poco.Tenant tnt);
        /// <summary>
        /// Updates the givem tenant using the specified id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tnt"></param>
        /// <returns></returns>
        TNT.Poco.Tenant UpdateSingle(long id, TNT.Poco.Tenant tnt);
        /// <summary>
        /// deletes the tenant using the internal id
        /// </summary>
        /// <param name="id">the id of the tenant</param>
        void DeleteSingle(long id);
        /// <summary>
        /// deletes multiple tenants with the given ids
        /// </summary>
        /// <param name="ids">the ids of the tenants</param>
        DeleteMultipleResult DeleteMulti(IEnumerable<long> ids);
        /// <summary>
        /// Gets a list of all selectable master configurations filtered by the current user
        /// </summary>
        /// <returns>list of reference objects</returns>
        List<TNT.Poco.Config.ReferenceObject> GetMasterConfigs();
        /// <summary>
        /// Gets all the servers for the given tenant ids
        /// </summary>
        /// <param name="tenantIds">List of tenant ids</param>
        /// <returns></returns>
        List<TNT.Poco.Server.ReferenceObject> GetServers(IEnumerable<long> tenantIds = null);

        /// <summary>
        /// Returns a prefilled SMTP connection for the client to edit; nothing is stored by this
        /// call.
        /// </summary>
        SmtpConnection GetSmtpConnectionTemplate();

        /// <summary>
        /// Templates and tests come in pairs per directory type, so a new directory type needs its
        /// own template and its own test member.
        /// </summary>
        DirectoryConnection GetDirectoryTemplateAD();
        /// <summary>
        /// Checks the given connection data against the directory; the poco is passed in unsaved,
        /// so a connection can be tried before a tenant holds it.
        /// </summary>
        void TestDirectoryAD(DirectoryConnection poco);

        /// <summary>
        /// Azure directory template, tested separately because it uses a different connection shape
        /// than the AD one.
        /// </summary>
        DirectoryConnection GetDirectoryTemplateAzure();
        /// <summary>
        /// Checks the Azure connection data without saving it, in the same way as the AD test.
        /// </summary>
        void TestDirectoryAzure(DirectoryConnection poco);

        /// <summary>
        /// LDIF has a template but no test member, because its data arrives by upload instead of a
        /// live connection.
        /// </summary>
        DirectoryConnection GetDirectoryTemplateLdif();

        /// <summary>
        /// One template per database driver, namely OLE DB and ODBC for SQL Server and one for
        /// PostgreSQL, all checked by the single test member below.
        /// </summary>
        DatabaseConnection GetDatabaseConnectionTemplateMSSQLOLE();
        DatabaseConnection GetDatabaseConnectionTemplateMSSQLODBC();
        DatabaseConnection GetDatabaseConnectionTemplatePostgreSQL();
        /// <summary>
        /// Shared test for every database template kind.
        /// </summary>
        void TestDatabaseConnection(DatabaseConnection poco);

        /// <summary>
        /// Provisions the tenant with the given id by creating the necessary directory structures
        /// </summary>
        /// <param name="id">the id of the tenant to provision</param>
        /// <param name="reset">specifies if the desired configuration should be newly created and overridden if already existing</param>
        /// <returns>nothing, indicates success by http status code</returns>
        TNT.Poco.Tenant ProvisionSingle(long id, bool reset = false);
        /// <summary>
        /// Provisions multiple tenants by their ids
        /// </summary>
        /// <param name="tenant_ids">the ids of the tenants</param>
        /// <param name="reset">specifies if the desired configuration should be newly created and overridden if already existing</param>
        /// <returns>a SellenorList of tenants with Name and the ProvisionState only</returns>
        SellenorList<TenantForStateChange> ProvisionMulti(List<long> tenant_ids, bool reset = false);
        /// <summary>
        /// Start deployment of the given tenant to an individually selected/chosen server. The
        /// server administration tool is then started.
        /// </summary>
        /// <param name="id">The id of the tenant to be deployed</param>
        /// <param name="server_ids">The ids of the servers</param>
        /// <returns>Returns nothing - in case of error code 401 if current user allowed to deploy</returns>
        HttpResponseMessage DeploySingle(long id, List<long> server_ids, string redirectUri, bool verbose = false, int waittime_s = -1);
        /// <summary>
        /// Start deployment of the given tenants to their assigned machines. The individually
        /// configured Server Admins Parsing profile is used in each case.
        /// </summary>
        /// <param name="tenant_ids">The ids of the tenants to be deployed</param>
        /// <returns>Returns nothing - in case of error code 401 if current user allowed to deploy</returns>
        HttpResponseMessage DeployMulti(List<long> tenant_ids, string redirectUri, bool verbose = false, int waittime_s = -1);
        /// <summary>
        /// Start deployment of the given tenant with the given servers. This operation will start the server admins
        /// </summary>
        /// <param name="multiDeploymentData">the data to deploy</param>
        /// <returns>Returns nothing - in case of error code 401 if current user allowed to deploy</returns>
        HttpResponseMessage DeployMultiToServers(MultiDeploymentData multiDeploymentData, string redirectUri, bool verbose = false, int waittime_s = -1);
        /// <summary>
        /// Undeploy the given tenant by calling the TenantWorkflow.exe with -revoke -keep_dir parameter.
        /// The server admins won't be called.
        /// </summary>
        /// <param name="id">The id of the tenant to be undeployed</param>
        /// <param name="server_ids">The ids of the servers</param>
        /// <returns>Returns nothing - in case of error code 401 if current user allowed to revoke</returns>
        HttpResponseMessage UndeploySingle(long id, List<long> server_ids, string redirectUri, bool verbose = false, int waittime_s = -1);
        /// <summary>
        /// Undeploy the given tenants by calling the TenantWorkflow.exe with -revoke -keep_dir parameter.
        /// The server admins won't be called.
        /// </summary>
        /// <param name="tenant_ids">The ids of the tenants to be undeployed</param>
        /// <returns>Returns nothing - in case of error code 401 if current user allowed to revoke</returns>
        HttpResponseMessage UndeployMulti(List<long> tenant_ids, string redirectUri, bool verbose = false, int waittime_s = -1);
        /// <summary>
        /// Revokes one specific tenant
        /// </summary>
        /// <param name="id">The tenant id</param>
        /// <returns>The updated tenant</returns>
        TNT.Poco.Tenant RevokeSingle(long id);
        /// <summary>
        /// Revokes multiple tenants
        /// </summary>
        /// <param name="tenant_ids">List of tenant ids to revoke</param>
        /// <returns>Data of the tenant</returns>
        SellenorList<TenantForStateChange> RevokeMulti(List<long> tenant_ids);
        /// <summary>
        /// Revokes the azure admin consent granted to the requested tenant
        /// </summary>
        /// <param name="id">The tenant id</param>
        /// <returns>Returns nothing</returns>
        void RevokeAzureAdminConsent(long id);
        /// <summary>
        /// Gets all users that can be accessed using the given tenant
        /// </summary>
        /// <param name="id">The tenant id</param>
        /// <param name="request">indicates if the user needs to have an email address (is mailbox accessible)</param>
        /// <returns>A grplist containing the users as directory items</returns>
        SellenorList<DirectoryItem> GetUsers(long id, RequestDirMailEnabled request);
        /// <summary>
        /// Gets all groups that can be accessed using the given tenant
        /// </summary>
        /// <param name="id">The tenant id</param>
        /// <param name="request">A.D. groups to retrieve</param>
        /// <returns>A grplist containing the groups as directory items</returns>
        SellenorList<DirectoryItem> GetGroups(long id, RequestDirGroups request);
        /// <summary>
        /// Gets all roles for the curretn group for the given tenant
        /// </summary>
        /// <param name="id">The tenant id</param>
        /// <param name="request">List of UIDs of A.D. groups</param>
        /// <returns>A lit of roles (ReferenceObject) containing data of the current role</returns>
        /// <see cref="ObjAccess.Poco.Role.ReferenceObject" />
        List<ObjAccess.Poco.Role.ReferenceObject> GetRoles(long id, RequestDirRoles request);
        /// <summary>
        /// Adds Users and Groups (given as DirectoryItem) to a role. If an item is allready added it will be rejected.
        /// If the role is for an administrator (TokenType IsAdmin) only users will be allowed.
        /// </summary>
        /// <param name="id">The tenant id</param>
        /// <param name="request">The list of the directory items for add to a role</param>
        /// <returns>Returns all roles for the directory item ids, if directory item allready added the role will be empty</returns>
        List<ObjAccess.Poco.Role.ReferenceObject> AddDirectoryItemsToRole(long id, TenantRequestAddToRole request);
        /// <summary>
        /// Resets the specified tenants security context by deleting all informations of it
        /// </summary>
        /// <param name="id">the tenant id</param>
        void ResetSingleSecurityContext(long id);
        /// <summary>
        /// Updates the tenants of the specified tenants security context by updating all tenant informations in the context
        /// </summary>
        /// <param name="id">the tenant id</param>
        void UpdateSingleSecurityContext(long id);
        /// <summary>
        /// Updates the tenants security context for all tenants independently to single updates
        /// </summary>
        void UpdateAllSecurityContext();

        /// <summary>
        /// Returns the stored license of the tenant as raw bytes for download.
        /// </summary>
        byte[] DownloadLicense(long id);
        /// <summary>
        /// The upload counterpart of the license download, taking the license bytes wrapped in a
        /// request object.
        /// </summary>
        void UploadLicense(long id, RequestWithByteArray req);

        /// <summary>
        /// Returns the stored LDIF data of the tenant as raw bytes for download.
        /// </summary>
        byte[] DownloadLdif(long id);
        /// <summary>
        /// Takes the LDIF bytes wrapped in a request object, while the raw variant below reads them
        /// straight from the HTTP request.
        /// </summary>
        void UploadLdif(long id, RequestWithByteArray  req);
        /// <summary>
        /// Asynchronous because the request body is read as a stream here.
        /// </summary>
        Task UploadLdifRaw(long id, HttpRequestMessage request);
    }
}
