/*
 * Exposes tenant administration over HTTP under the api/tellavel/tenant/tenant prefix. It covers
 * listing and CRUD, provisioning, deployment and revocation, directory and role queries,
 * security-context refresh, connection templates and tests, and license and LDIF file transfer.
 * Each action is a thin pass-through to the injected ITenantManager. The controller binds request
 * data, adds the request's base URI to deployment calls and shapes file downloads. Tenant objects,
 * SellenorList results and connection templates go through Protect with the shared IDataProtector
 * before they are returned, and the database test reverses this with Unprotect.
 */
namespace WebClient.Controllers.Tenant
{
    using MelvoRa.Msx.Frontend.Webclient.Contracts;
    using MelvoRa.Gemini.Poco;
    using MelvoRa.Msx.Frontend.Serializing;
    using MelvoRa.Msx.Frontend.Webclient.Administration;
    using MelvoRa.Msx.Frontend.Webclient.Commons;
    using MelvoRa.Msx.Frontend.Webclient.Data;
    using MelvoRa.Msx.Frontend.Webclient.Tenants;
    using ObjAccess.Poco;
    using Swashbuckle.Swagger.Annotations;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;
    using TNT.Poco;
    using Server = TNT.Poco.Server;
    using WebClient.Filters;
    using WebClient.Filters.Auth;

    /// <summary>
    /// Class-level WCAuthorizeAll applies to every action here, and each action adds its own
    /// WCActionAuthorize naming the permission quoted in its Swagger 403 text. The prefix is
    /// combined with each action's Route, so Route("") answers at the prefix itself.
    /// </summary>
    [WCAuthorizeAll]
    [RoutePrefix("api/tellavel/tenant/tenant")]
    public class TenantController : ApiController
    {
        /// <summary>
        /// Tag string shared by every SwaggerOperation, so all actions are grouped under one
        /// heading in the generated API description.
        /// </summary>
        private const string SwaggerDisplayName = "Multi tenant - Tenant";

        /// <summary>
        /// Kept as const because attribute arguments must be compile-time constants. The same
        /// values are also concatenated into the Swagger 403 descriptions, so renaming one changes
        /// both the checked permission and the documented text.
        /// </summary>
        private const string PermissionClass = "Perm_TNT_Tenant";
        /// <summary>
        /// Action-level permissions paired with PermissionClass. View guards reads and Create
        /// guards creation, directory and database templates and connection tests. Edit guards
        /// updates, the SMTP template, master-config and server lists and LDIF transfer. Provision
        /// also covers revoke and Azure consent revoke, Deploy also covers undeploy, and RolesEdit
        /// covers users, groups, roles and security contexts.
        /// </summary>
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";
        private const string PermissionProvision = "Provision";
        private const string PermissionDeploy = "Deploy";
        private const string PermissionLicenseView = "LicenseView";
        private const string PermissionLicenseEdit = "LicenseEdit";
        private const string PermissionRolesEdit = "RolesEdit";

        /// <summary>
        /// Used only in the two download actions, where it is handed to
        /// ResponseHelper.RespondBinaryData together with a fixed file name.
        /// </summary>
        private readonly IMimeTypeResolver _mimeTypeResolver;
        /// <summary>
        /// Target of every action. The controller keeps no tenant state of its own, so each request
        /// becomes one delegated call.
        /// </summary>
        private readonly ITenantManager _tenantManager;
        /// <summary>
        /// Shared by every Protect call on outgoing objects and by the Unprotect call in
        /// TestDatabaseConnection, so values leaving and entering the controller pass through the
        /// same protector instance.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// There is no parameterless constructor, so Web API can only create this controller
        /// through a configured dependency resolver that supplies all three services.
        /// </summary>
        public TenantController(
            ITenantManager tenantManager,
            IMimeTypeResolver mimeTypeResolver,
            IDataProtector dataProtector)
        {
            // Arguments are stored without null checks, so a missing service only shows up as a
            // NullReferenceException when an action first uses it.
            _tenantManager = tenantManager;
            _mimeTypeResolver = mimeTypeResolver;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// Lists tenants on GET at the prefix. paging is bound from query keys named with the
        /// "paging" prefix, and view_mode picks the detail level, falling back to Detailed when
        /// absent. useConsentedIfNecessary also comes from the query, and all three reach the
        /// manager unchanged.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access tenants [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<Tenant> GetAll([FromUri(Name = "paging")] TenantPagingOptions paging = null, bool useConsentedIfNecessary = false, [FromUri(Name = "view_mode")] ViewMode viewMode = ViewMode.Detailed)
        {
            var result = _tenantManager.GetAll(paging, useConsentedIfNecessary, viewMode);

            // Called without a null check, so this action expects the manager to return a list; a
            // null would throw here before any response is written. The whole list is protected in
            // one call before serialization.
            result.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// The {id:long} constraint makes this route match only when the segment parses as a 64-bit
        /// integer, so a non-numeric segment is not routed here at all.
        /// </summary>
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access tenants [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested tenant was not found")]
        public Tenant GetSingle(long id)
        {
            var result = _tenantManager.GetSingle(id);

            // The null-conditional call skips Protect when the manager returns no tenant and
            // passes the null on, so any 404 for an unknown id has to come from the manager rather
            // than from this method.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Creates a tenant from the JSON body. The manager's result, not the posted tnt, is
        /// protected and returned, so the response shows whatever the manager hands back.
        /// </summary>
        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create tenants [" + PermissionClass + ":" + PermissionCreate + "]")]
        public Tenant CreateSingle([FromBody]Tenant tnt)
        {
            var result = _tenantManager.CreateSingle(tnt);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// PUT on /{id}: the route id and the body tenant are passed separately, so how they relate
        /// is decided by the manager. The result is then protected like any read.
        /// </summary>
        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update tenants [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to update was not found")]
        public Tenant UpdateSingle(long id, [FromBody]Tenant tnt)
        {
            var result = _tenantManager.UpdateSingle(id, tnt);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// There is no verb attribute; by Web API convention the Delete prefix of the method name
        /// maps it to HTTP DELETE on /{id}. Returning void gives an empty success response, so
        /// failures such as the documented 412 for a still-provisioned tenant can only arise from
        /// exceptions in the manager.
        /// </summary>
        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete tenants [" + PermissionClass + ":" + PermissionDelete + "]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Tenant still provisioned")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to delete was not found")]
        public void DeleteSingle(long id) => _tenantManager.DeleteSingle(id);

        /// <summary>
        /// Also reached by DELETE through the naming convention, on the prefix itself, with the ids
        /// in the request body. Unlike DeleteSingle, the manager's result is turned into a full
        /// HttpResponseMessage by CreateResponseMessage, so status and body depend on that result
        /// instead of being a fixed empty success.
        /// </summary>
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete tenants [" + PermissionClass + ":" + PermissionDelete + "]")]
        public HttpResponseMessage DeleteMulti([FromBody] IEnumerable<long> ids) => _tenantManager.DeleteMulti(ids).CreateResponseMessage();

        /// <summary>
        /// Served on PUT with no input. The manager's list of reference objects is returned as
        /// built, without Protect.
        /// </summary>
        [WCActionAuthorize(nameof(GetMasterConfigs), PermissionClass, Permission = PermissionEdit)]
        [Route("masterconfig")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list master config references [" + PermissionClass + ":" + PermissionEdit + "]")]
        public List<Config.ReferenceObject> GetMasterConfigs() => _tenantManager.GetMasterConfigs();

        /// <summary>
        /// PUT with a body of tenant ids. The server references come back as the manager builds
        /// them, unprotected.
        /// </summary>
        [WCActionAuthorize(nameof(GetServers), PermissionClass, Permission = PermissionEdit)]
        [Route("server")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to list server references [" + PermissionClass + ":" + PermissionEdit + "]")]
        public List<Server.ReferenceObject> GetServers([FromBody] IEnumerable<long> tenantIds) => _tenantManager.GetServers(tenantIds);

        /// <summary>
        /// The SMTP template is guarded by Edit, while the directory and database templates below
        /// need Create. It is protected before return, just like tenant data.
        /// </summary>
        [WCActionAuthorize(nameof(GetSmtpConnectionTemplate), PermissionClass, Permission = PermissionEdit)]
        [Route("template/smtp")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get SMTP connection template [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SmtpConnection GetSmtpConnectionTemplate()
        {
            var result = _tenantManager.GetSmtpConnectionTemplate();

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// First of three directory templates (AD, Azure, LDIF), each a separate GET under
        /// template/dir and each returning a protected DirectoryConnection.
        /// </summary>
        [WCActionAuthorize(nameof(GetDirectoryTemplateAD), PermissionClass, Permission = PermissionCreate)]
        [Route("template/dir/ad")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get directory connection templates [" + PermissionClass + ":" + PermissionCreate + "]")]
        public DirectoryConnection GetDirectoryTemplateAD()
        {
            var result = _tenantManager.GetDirectoryTemplateAD();

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Posts the DirectoryConnection from the body to the manager for testing. No Unprotect
        /// step runs here, so the object reaches the manager exactly as bound.
        /// </summary>
        [WCActionAuthorize(nameof(TestDirectoryAD), PermissionClass, Permission = PermissionCreate)]
        [Route("test/dir/ad")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to test directory connection [" + PermissionClass + ":" + PermissionCreate + "]")]
        public void TestDirectoryAD([FromBody]DirectoryConnection poco) => _tenantManager.TestDirectoryAD(poco);

        /// <summary>
        /// Azure variant of the directory template, following the same protect-and-return pattern.
        /// </summary>
        [WCActionAuthorize(nameof(GetDirectoryTemplateAzure), PermissionClass, Permission = PermissionCreate)]
        [Route("template/dir/azure")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get directory connection templates [" + PermissionClass + ":" + PermissionCreate + "]")]
        public DirectoryConnection GetDirectoryTemplateAzure()
        {
            var result = _tenantManager.GetDirectoryTemplateAzure();

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Azure counterpart of TestDirectoryAD, again forwarding the body as bound.
        /// </summary>
        [WCActionAuthorize(nameof(TestDirectoryAzure), PermissionClass, Permission = PermissionCreate)]
        [Route("test/dir/azure")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to test azure directory connection [" + PermissionClass + ":" + PermissionCreate + "]")]
        public void TestDirectoryAzure([FromBody]DirectoryConnection poco) => _tenantManager.TestDirectoryAzure(poco);

        /// <summary>
        /// LDIF directory template; this controller has no matching test action for it.
        /// </summary>
        [WCActionAuthorize(nameof(GetDirectoryTemplateLdif), PermissionClass, Permission = PermissionCreate)]
        [Route("template/dir/ldif")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get directory connection templates [" + PermissionClass + ":" + PermissionCreate + "]")]
        public DirectoryConnection GetDirectoryTemplateLdif()
        {
            var result = _tenantManager.GetDirectoryTemplateLdif();

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// The three database templates differ only in route and manager call: mssqlole, mssqlodbc
        /// and postgresql. Each returns a protected DatabaseConnection.
        /// </summary>
        [WCActionAuthorize(nameof(GetDatabaseConnectionTemplateMSSQLOLE), PermissionClass, Permission = PermissionCreate)]
        [Route("template/dbconnection/mssqlole")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get database connection templates [" + PermissionClass + ":" + PermissionCreate + "]")]
        public DatabaseConnection GetDatabaseConnectionTemplateMSSQLOLE()
        {
            var result = _tenantManager.GetDatabaseConnectionTemplateMSSQLOLE();

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// ODBC variant of the SQL Server template.
        /// </summary>
        [WCActionAuthorize(nameof(GetDatabaseConnectionTemplateMSSQLODBC), PermissionClass, Permission = PermissionCreate)]
        [Route("template/dbconnection/mssqlodbc")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get database connection templates [" + PermissionClass + ":" + PermissionCreate + "]")]
        public DatabaseConnection GetDatabaseConnectionTemplateMSSQLODBC()
        {
            var result = _tenantManager.GetDatabaseConnectionTemplateMSSQLODBC();

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// PostgreSQL variant, with the same Create permission and Protect step as the other two.
        /// </summary>
        [WCActionAuthorize(nameof(GetDatabaseConnectionTemplatePostgreSQL), PermissionClass, Permission = PermissionCreate)]
        [Route("template/dbconnection/postgresql")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get database connection templates [" + PermissionClass + ":" + PermissionCreate + "]")]
        public DatabaseConnection GetDatabaseConnectionTemplatePostgreSQL()
        {
            var result = _tenantManager.GetDatabaseConnectionTemplatePostgreSQL();

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// No [FromBody] is given, but Web API binds a complex type such as DatabaseConnection from
        /// the body by default, so the connection arrives the same way as in the directory tests.
        /// </summary>
        [WCActionAuthorize(nameof(TestDatabaseConnection), PermissionClass, Permission = PermissionCreate)]
        [Route("test/dbconnection")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to test database connections [" + PermissionClass + ":" + PermissionCreate + "]")]
        public void TestDatabaseConnection(DatabaseConnection poco)
        {
            // Unprotect runs only when IsPasswordEncrypted is true, using the same protector as
            // the Protect calls elsewhere; otherwise the connection is forwarded untouched. A
            // missing body leaves poco null, and this property read then throws.
            if (poco.IsPasswordEncrypted)
                poco.Unprotect(_dataProtector);

            // Runs after the optional Unprotect, so the manager receives the object in the state
            // that step leaves it.
            _tenantManager.TestDatabaseConnection(poco);
        }

        /// <summary>
        /// reset is an optional query flag, false when omitted, and is passed straight to the
        /// manager together with the route id.
        /// </summary>
        [WCActionAuthorize(nameof(ProvisionSingle), PermissionClass, Permission = PermissionProvision)]
        [Route("{id:long}/provision")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to provision tenants [" + PermissionClass + ":" + PermissionProvision + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to provision was not found")]
        public Tenant ProvisionSingle(long id, bool reset = false)
        {
            var result = _tenantManager.ProvisionSingle(id, reset);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Bulk provisioning takes tenant ids from the body and reset from the query. The
        /// SellenorList of TenantForStateChange is protected as a whole, and a null result is
        /// passed through.
        /// </summary>
        [WCActionAuthorize(nameof(ProvisionMulti), PermissionClass, Permission = PermissionProvision)]
        [Route("provision")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to provision tenants [" + PermissionClass + ":" + PermissionProvision + "]")]
        public SellenorList<TenantForStateChange> ProvisionMulti([FromBody]List<long> tenant_ids, bool reset = false)
        {
            var result = _tenantManager.ProvisionMulti(tenant_ids, reset);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Deploys one tenant to the servers listed in the body. Request.GetBaseUri() gives the
        /// manager the base address of the current request. verbose and waittime_s come from the
        /// query with defaults false and -1 and are forwarded unchanged, and the manager builds the
        /// whole HttpResponseMessage, status included.
        /// </summary>
        [WCActionAuthorize(nameof(DeploySingle), PermissionClass, Permission = PermissionDeploy)]
        [Route("{id:long}/deploy")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to deploy tenants [" + PermissionClass + ":" + PermissionDeploy + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to deploy was not found")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Server(s) to deploy to was/were not found")]
        public HttpResponseMessage DeploySingle(long id, [FromBody]List<long> server_ids, bool verbose = false, int waittime_s = -1) => _tenantManager.DeploySingle(id, server_ids, Request.GetBaseUri(), verbose, waittime_s);

        /// <summary>
        /// Same as DeploySingle but for the tenant ids in the body, with no server list.
        /// </summary>
        [WCActionAuthorize(nameof(DeployMulti), PermissionClass, Permission = PermissionDeploy)]
        [Route("deploy")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to deploy tenants to servers [" + PermissionClass + ":" + PermissionDeploy + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to deploy to was not found")]
        public HttpResponseMessage DeployMulti([FromBody]List<long> tenant_ids, bool verbose = false, int waittime_s = -1) => _tenantManager.DeployMulti(tenant_ids, Request.GetBaseUri(), verbose, waittime_s);

        /// <summary>
        /// The body is a MultiDeploymentData object rather than an id list; the base URI, verbose
        /// and waittime_s follow the deploy pattern.
        /// </summary>
        [WCActionAuthorize(nameof(DeployMultiToServers), PermissionClass, Permission = PermissionDeploy)]
        [Route("deployToServers")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to deploy tenants to servers [" + PermissionClass + ":" + PermissionDeploy + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to deploy to was not found")]
        public HttpResponseMessage DeployMultiToServers([FromBody]MultiDeploymentData multiDeploymentData, bool verbose = false, int waittime_s = -1) => _tenantManager.DeployMultiToServers(multiDeploymentData, Request.GetBaseUri(), verbose, waittime_s);

        /// <summary>
        /// Mirror of DeploySingle with the same parameters, guarded by Deploy rather than a
        /// separate undeploy permission.
        /// </summary>
        [WCActionAuthorize(nameof(UndeploySingle), PermissionClass, Permission = PermissionDeploy)]
        [Route("{id:long}/undeploy")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to undeploy tenants [" + PermissionClass + ":" + PermissionDeploy + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to undeploy was not found")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Server(s) to undeploy from was/were not found")]
        public HttpResponseMessage UndeploySingle(long id, [FromBody]List<long> server_ids, bool verbose = false, int waittime_s = -1) => _tenantManager.UndeploySingle(id, server_ids, Request.GetBaseUri(), verbose, waittime_s);

        /// <summary>
        /// Bulk undeploy, using the same parameter and response pattern as DeployMulti.
        /// </summary>
        [WCActionAuthorize(nameof(UndeployMulti), PermissionClass, Permission = PermissionDeploy)]
        [Route("undeploy")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to deploy tenants to servers [" + PermissionClass + ":" + PermissionDeploy + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to undeploy was not found")]
        public HttpResponseMessage UndeployMulti([FromBody]List<long> tenant_ids, bool verbose = false, int waittime_s = -1) => _tenantManager.UndeployMulti(tenant_ids, Request.GetBaseUri(), verbose, waittime_s);

        /// <summary>
        /// Revoking is guarded by Provision. The tenant the manager returns is protected, or a null
        /// is passed through.
        /// </summary>
        [WCActionAuthorize(nameof(RevokeSingle), PermissionClass, Permission = PermissionProvision)]
        [Route("{id:long}/revoke")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to revoke tenants [" + PermissionClass + ":" + PermissionProvision + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to revoke was not found")]
        public Tenant RevokeSingle(long id)
        {
            var result = _tenantManager.RevokeSingle(id);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Bulk revoke of the body's tenant ids; unlike ProvisionMulti it has no reset flag.
        /// </summary>
        [WCActionAuthorize(nameof(RevokeMulti), PermissionClass, Permission = PermissionProvision)]
        [Route("revoke")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to revoke tenants [" + PermissionClass + ":" + PermissionProvision + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to revoke was not found")]
        public SellenorList<TenantForStateChange> RevokeMulti([FromBody]List<long> tenant_ids)
        {
            var result = _tenantManager.RevokeMulti(tenant_ids);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// The route has no {id} segment, so this simple-typed id binds from the query string. The
        /// action returns an empty success response.
        /// </summary>
        [WCActionAuthorize(nameof(RevokeAzureAdminConsent), PermissionClass, Permission = PermissionProvision)]
        [Route("revokeAzureAdminConsent")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to revoke Azure Admin Consent [" + PermissionClass + ":" + PermissionProvision + "]")]
        public void RevokeAzureAdminConsent(long id) => _tenantManager.RevokeAzureAdminConsent(id);

        /// <summary>
        /// Uses POST because the filter request travels in the body, while the id comes from the
        /// route. The returned directory items are protected before serialization, like tenant
        /// data.
        /// </summary>
        [WCActionAuthorize(nameof(GetUsers), PermissionClass, Permission = PermissionRolesEdit)]
        [Route("{id:long}/users")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see users of tenants [" + PermissionClass + ":" + PermissionRolesEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to get users for was not found")]
        public SellenorList<DirectoryItem> GetUsers(long id, [FromBody]RequestDirMailEnabled request)
        {
            var result = _tenantManager.GetUsers(id, request);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Same pattern as GetUsers, but with a RequestDirGroups body.
        /// </summary>
        [WCActionAuthorize(nameof(GetGroups), PermissionClass, Permission = PermissionRolesEdit)]
        [Route("{id:long}/groups")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see groups of tenants [" + PermissionClass + ":" + PermissionRolesEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to get groups for was not found")]
        public SellenorList<DirectoryItem> GetGroups(long id, [FromBody]RequestDirGroups request)
        {
            var result = _tenantManager.GetGroups(id, request);

            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// Role references are returned as the manager builds them, without Protect.
        /// </summary>
        [WCActionAuthorize(nameof(GetRoles), PermissionClass, Permission = PermissionRolesEdit)]
        [Route("{id:long}/roles")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see roles of tenants [" + PermissionClass + ":" + PermissionRolesEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to get roles for was not found")]
        public List<Role.ReferenceObject> GetRoles(long id, [FromBody]RequestDirRoles request) => _tenantManager.GetRoles(id, request);

        /// <summary>
        /// Passes the route id and the TenantRequestAddToRole body to the manager and returns the
        /// role references it gives back, unprotected.
        /// </summary>
        [WCActionAuthorize(nameof(AddDirectoryItemsToRole), PermissionClass, Permission = PermissionRolesEdit)]
        [Route("{id:long}/addtorole")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add users/groups to tenants roles [" + PermissionClass + ":" + PermissionRolesEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to add users/groups to roles for was not found")]
        public List<Role.ReferenceObject> AddDirectoryItemsToRole(long id, [FromBody] TenantRequestAddToRole request) => _tenantManager.AddDirectoryItemsToRole(id, request);

        /// <summary>
        /// Reset and update of a tenant's security context are separate endpoints. Both take only
        /// the route id and give an empty success response.
        /// </summary>
        [WCActionAuthorize(nameof(ResetSingleSecurityContext), PermissionClass, Permission = PermissionRolesEdit)]
        [Route("{id:long}/resetsecuritycontext")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to reset security context of tenat [" + PermissionClass + ":" + PermissionRolesEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to reset security context for was not found")]
        public void ResetSingleSecurityContext(long id) => _tenantManager.ResetSingleSecurityContext(id);

        [WCActionAuthorize(nameof(UpdateSingleSecurityContext), PermissionClass, Permission = PermissionRolesEdit)]
        [Route("{id:long}/updatesecuritycontext")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update security context of tenant [" + PermissionClass + ":" + PermissionRolesEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to update security context for was not found")]
        public void UpdateSingleSecurityContext(long id) => _tenantManager.UpdateSingleSecurityContext(id);

        /// <summary>
        /// Covers all tenants at once with no input, still under RolesEdit.
        /// </summary>
        [WCActionAuthorize(nameof(UpdateAllSecurityContext), PermissionClass, Permission = PermissionRolesEdit)]
        [Route("updatesecuritycontext")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update security context of tenant [" + PermissionClass + ":" + PermissionRolesEdit + "]")]
        public void UpdateAllSecurityContext() => _tenantManager.UpdateAllSecurityContext();

        /// <summary>
        /// The manager supplies the license content, and ResponseHelper wraps it as a binary
        /// response under the fixed name license.lic, with the mime-type resolver passed along.
        /// </summary>
        [WCActionAuthorize(nameof(DownloadLicense), PermissionClass, Permission = PermissionLicenseView)]
        [Route("{id:long}/license")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download license of tenant [" + PermissionClass + ":" + PermissionLicenseView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to download license of was not found")]
        [SwaggerResponse(HttpStatusCode.NotFound, "License of tenant was not found")]
        public HttpResponseMessage DownloadLicense(long id) => ResponseHelper.RespondBinaryData(_tenantManager.DownloadLicense(id), "license.lic", _mimeTypeResolver);

        /// <summary>
        /// Uses the same route as the download but with PUT, and the file is carried in a
        /// RequestWithByteArray body. LicenseEdit guards it rather than LicenseView.
        /// </summary>
        [WCActionAuthorize(nameof(UploadLicense), PermissionClass, Permission = PermissionLicenseEdit)]
        [Route("{id:long}/license")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to upload license of tenant [" + PermissionClass + ":" + PermissionLicenseEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to upload license for was not found")]
        public void UploadLicense(long id, [FromBody]RequestWithByteArray req) => _tenantManager.UploadLicense(id, req);

        /// <summary>
        /// Mirrors DownloadLicense with the fixed name directory.ldf, but is guarded by Edit
        /// instead of a license permission.
        /// </summary>
        [WCActionAuthorize(nameof(DownloadLdif), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}/ldif")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download LDIF of tenant [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to download LDIF of was not found")]
        [SwaggerResponse(HttpStatusCode.NotFound, "LDIF of tenant was not found")]
        public HttpResponseMessage DownloadLdif(long id) => ResponseHelper.RespondBinaryData(_tenantManager.DownloadLdif(id), "directory.ldf", _mimeTypeResolver);

        /// <summary>
        /// Uploads the LDIF content wrapped in a RequestWithByteArray JSON body.
        /// </summary>
        [WCActionAuthorize(nameof(UploadLdif), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}/ldif")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to upload LDIF of tenant [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to upload LDIF for was not found")]
        public void UploadLdif(long id, [FromBody]RequestWithByteArray req) => _tenantManager.UploadLdif(id, req);

        /// <summary>
        /// The raw variant binds no body model: the whole HttpRequestMessage goes to the manager,
        /// which reads the content itself, and the action completes when that awaited task does.
        /// </summary>
        [WCActionAuthorize(nameof(UploadLdifRaw), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}/ldif/raw")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to upload LDIF of tenant [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to upload LDIF for was not found")]
        public async System.Threading.Tasks.Task UploadLdifRaw(long id) => await _tenantManager.UploadLdifRaw(id, Request);
    }
}
