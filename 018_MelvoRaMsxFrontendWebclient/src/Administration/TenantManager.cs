/*
 * Manages tenants for the administration API. It reads, creates, updates and deletes them through
 * the tenant controller service, provisions and revokes them, and deploys them to servers as
 * background tasks. It also works on each tenant's directory, roles, security context and its
 * stored licence or LDIF data. Operations on given ids mostly go through LoadTenants, which loads
 * the raw tenant entities under an access right and fails when any id is missing; the result then
 * feeds state changes, server grouping or the tenant identifier. Checks and side effects run
 * inside the controller service's load and save as callbacks (AfterEntityExport, BeforeDelete,
 * BeforePocoCreation).
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Cymerel;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.Servers.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Administration;

using Poco = TNT.Poco;
using Root = TNT.Root;
using TokenType = ObjAccess.Root.TokenType;
using DirectoryItem = ObjAccess.Poco.DirectoryItem;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;

/// <inheritdoc cref="ITenantManager" />
public class TenantManager : ITenantManager
{
    private readonly ICurrentUserService _currentUserService;
    /// <summary>
    /// Handles full tenant pocos; the second controller service over the same entity handles only
    /// state changes.
    /// </summary>
    private readonly IControllerServices<Poco.Tenant, TNT.Tenant> _tenantsService;
    private readonly IControllerServices<Poco.TenantForStateChange, TNT.Tenant> _tenantsForStateChangeService;
    private readonly IControllerServicesAccessChecker _controllerServicesAccessChecker;
    private readonly ITransactionFactory _transactionFactory;
    private readonly ITasksService _tasksService;
    private readonly ITenantService _tenantService;
    private readonly ITenantMaintenanceServices _tenantMaintenanceServices;
    private readonly ITenantDatabaseConnectionTemplateGenerator _databaseTemplateGenerator;
    private readonly ITenantManagerBulkLoaderFactory _bulkLoaderFactory;
    private readonly IChangeLogService _changeLogService;
    private readonly ISecurityContextManager _securityContextManager;
    private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
    private readonly IConsentTenantUpdater _consentTenantUpdater;
    /// <summary>
    /// Kept as the monitor, not a snapshot, so TestDirectory reads the current directory settings
    /// on each call.
    /// </summary>
    private readonly IOptionsMonitor<WebClientConfiguration> _webClientConfiguration;
    private readonly ITenantValidator<TNT.Tenant> _tenantValidator;

    public TenantManager(ICurrentUserService currentUserService,
        IControllerServices<Poco.Tenant, TNT.Tenant> tenantsService,
        IControllerServices<Poco.TenantForStateChange, TNT.Tenant> tenantsForStateChangeService,
        IControllerServicesAccessChecker controllerServicesAccessChecker, ITransactionFactory transactionFactory,
        ITasksService tasksService, ITenantService tenantService, ITenantMaintenanceServices tenantMaintenanceServices,
        ITenantDatabaseConnectionTemplateGenerator databaseTemplateGenerator,
        ITenantManagerBulkLoaderFactory bulkLoaderFactory, IChangeLogService changeLogService,
        ISecurityContextManager securityContextManager, IDirectoryInitParametersFactory directoryInitParametersFactory,
        IConsentTenantUpdater consentTenantUpdater, IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
        ITenantValidator<TNT.Tenant> tenantValidator)
    {
        _currentUserService = currentUserService;
        _tenantsService = tenantsService;
        _tenantsForStateChangeService = tenantsForStateChangeService;
        _controllerServicesAccessChecker = controllerServicesAccessChecker;
        _transactionFactory = transactionFactory;
        _tasksService = tasksService;
        _tenantService = tenantService;
        _tenantMaintenanceServices = tenantMaintenanceServices;
        _databaseTemplateGenerator = databaseTemplateGenerator;
        _bulkLoaderFactory = bulkLoaderFactory;
        _changeLogService = changeLogService;
        _securityContextManager = securityContextManager;
        _directoryInitParametersFactory = directoryInitParametersFactory;
        _consentTenantUpdater = consentTenantUpdater;
        _webClientConfiguration = webClientConfiguration;
        _tenantValidator = tenantValidator;
    }

    /// <inheritdoc />
    public SellenorList<Poco.Tenant> GetAll(TenantPagingOptions paging = null, bool useConsentedIfNecessary = false, ViewMode viewMode = ViewMode.Detailed)
    {
        // Loads every tenant the user may view; the bulk loader gets no id list, since all tenants
        // are loaded, and gets the view mode to choose how much related data is fetched.
        SellenorList<Poco.Tenant> all = _tenantsService.GetAll(parameters =>
        {
            parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
            parameters.Bulk = _bulkLoaderFactory.CreateForTenants(null, viewMode);
        });
        // Without paging options the complete list is returned, with no filtering or sorting.
        if (paging == null)
        {
            return all;
        }

        // The total counts the filtered tenants before the page is cut out.
        List<Poco.Tenant> filtered = paging.ApplyFilterAndSort(all).ToList();
        // Example: 50 viewable tenants, a filter that keeps 30, then limit 10 and offset 20, gives
        // a total of 30 and a page with the 21st to 30th filtered tenants.
        return new SellenorListTotal<Poco.Tenant>(filtered.Count, paging.ApplyLimitAndOffset(filtered));
    }

    /// <inheritdoc />
    public Poco.Tenant GetSingle(long id)
    {
        return _tenantsService.GetSingle(id, parameters =>
        {
            parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
            // The bulk loader is limited to the one id, so only that tenant's related data is
            // fetched.
            parameters.Bulk = _bulkLoaderFactory.CreateForTenants(new List<long> { id });
        });
    }

    /// <inheritdoc />
    public Poco.Tenant CreateSingle(Poco.Tenant tnt)
    {
        return _tenantsService.CreateSingle(tnt, parameters =>
        {
            parameters.AfterEntityExport = e =>
            {
                // A new tenant gets its own identifier (the key of its configuration data and sessions): "tnt-" and a GUID, as master configurations take "mc-";
                // and a random all-access password, which provisioning gives its tool domain.
                e.Identifier = "tnt-" + System.Guid.NewGuid().ToString("D");
                e.AllAccessPassword = MelvoRa.Cymerel.Util.StringTools.CreateUniqueString();
                // Validation runs after the identifier and password are set, so the validator sees
                // the tenant as it will be stored; a failure throws before the tenant is saved.
                Validate(e);
                // Checks the database for another tenant with the same display name.
                e.DBContext.CheckForExistingEntity(new SellenorDBField(TNT.Tenant.MemberSchema.DisplayName, e.DisplayName));
            };
            parameters.Bulk = _bulkLoaderFactory.CreateForTenant();
        });
    }

    /// <inheritdoc />
    public Poco.Tenant UpdateSingle(long id, Poco.Tenant tnt)
    {
        return _tenantsService.UpdateSingle(id, tnt, parameters =>
        {
            // Editing requires the Edit access right on the tenant.
            parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
            parameters.AfterEntityExport = e =>
            {
                Validate(e);
                // Same display-name check as on creation, here also given the tenant's own
                // ObjectID.
                e.DBContext.CheckForExistingEntity(new SellenorDBField(TNT.Tenant.MemberSchema.DisplayName, e.DisplayName), e.ObjectID);
            };
            parameters.Bulk = _bulkLoaderFactory.CreateForTenant();
        });
    }

    /// <inheritdoc />
    public void DeleteSingle(long id)
    {
        _tenantsService.DeleteSingle(id, parameters =>
        {
            // The check runs for the tenant before it is removed, so a deployed tenant is never
            // deleted.
            parameters.BeforeDelete = CheckNotDeployed;
            parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
        });
    }

    /// <inheritdoc />
    public DeleteMultipleResult DeleteMulti(IEnumerable<long> ids)
    {
        return _tenantsService.DeleteMulti(ids, parameters =>
        {
            // Each tenant in the batch passes the same deployment check before its removal.
            parameters.BeforeDelete = CheckNotDeployed;
            parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
        });
    }

    /// <summary>
    /// A tenant still deployed to a server must be undeployed before it can be deleted.
    /// </summary>
    private static void CheckNotDeployed(TNT.Tenant t)
    {
        // Example: a tenant whose server states are Revoked on one server and Deployed on another
        // fails, because one Deployed state is enough.
        if (t.ServerStates.Any(st => st.State == (long)Root.DeploymentState.Deployed))
        {
            throw new ExceptionPreconditionFailed($"Could not delete tenant '{t.DisplayName}'. It is still deployed");
        }
    }

    /// <inheritdoc />
    public List<Poco.Config.ReferenceObject> GetMasterConfigs()
    {
        using ReadonlyContext readonlyContext = _transactionFactory.CreateReadonlyContextTNT();
        // All master configs are loaded, then filtered in memory: a config is returned only if the
        // user has the Apply permission and View access on it.
        readonlyContext.Context.LoadEntities(out SellenorDBCollection<TNT.MasterConfig> configs, new SellenorDBSelector());
        return Poco.Config.ReferenceObject.Import<Poco.Config.ReferenceObject, TNT.MasterConfig>(configs.Where(e =>
            _controllerServicesAccessChecker.HasPermissionAndAccessBySchemaElement(e,
                ObjAccess.Perm_TNT_MasterConfig.MemberSchema.Apply, ObjAccess.AccessRightViewable.MemberSchema.View)));
    }

    /// <inheritdoc />
    public List<Poco.Server.ReferenceObject> GetServers(IEnumerable<long> tenantIds = null)
    {
        // A null id list becomes an empty one, which below means no filter by tenant.
        List<long> ids = tenantIds?.ToList() ?? new List<long>();
        using ReadonlyContext readonlyContext = _transactionFactory.CreateReadonlyContextTNT();
        readonlyContext.Context.LoadEntities(out SellenorDBCollection<TNT.Server> servers, new SellenorDBSelector());
        // A server is kept when no tenant ids are given or one of its tenant states points to a
        // given tenant (states without a tenant are skipped), and the user has Deploy permission
        // and Deploy access on it.
        return Poco.Server.ReferenceObject.Import<Poco.Server.ReferenceObject, TNT.Server>(servers.Where(s =>
            (ids.Count == 0 || s.TenantStates.Any(st => st.Tenant != null && ids.Contains(st.Tenant.ObjectID))) &&
            _controllerServicesAccessChecker.HasPermissionAndAccessBySchemaElement(s,
                ObjAccess.Perm_TNT_Server.MemberSchema.Deploy, ObjAccess.AR_TNT_Server.MemberSchema.Deploy)));
    }

    /// <inheritdoc />
    public Poco.SmtpConnection GetSmtpConnectionTemplate()
    {
        var poco = new Poco.SmtpConnection();
        // The template is filled from a fresh, unsaved entity, so it carries the entity's default
        // values.
        poco.Fill(TNT.Poco.Services.CreateEntity<TNT.SmtpConnection>(null), true);
        return poco;
    }

    /// <inheritdoc />
    public Poco.DirectoryConnection GetDirectoryTemplateAD() => DirectoryTemplate<TNT.DirectoryConnectionAD>();

    /// <inheritdoc />
    public Poco.DirectoryConnection GetDirectoryTemplateAzure() => DirectoryTemplate<TNT.DirectoryConnectionAzure>();

    /// <inheritdoc />
    public Poco.DirectoryConnection GetDirectoryTemplateLdif() => DirectoryTemplate<TNT.DirectoryConnectionLDIF>();

    /// <summary>
    /// Shared by the three directory templates; T picks the connection class whose defaults fill
    /// the poco.
    /// </summary>
    private static Poco.DirectoryConnection DirectoryTemplate<T>() where T : TNT.DirectoryConnection, new()
    {
        var poco = new Poco.DirectoryConnection();
        poco.Fill(TNT.Poco.Services.CreateEntity<T>(null), true);
        return poco;
    }

    /// <inheritdoc />
    public void TestDirectoryAD(Poco.DirectoryConnection poco) => TestDirectory(poco, TNT.DirectoryConnectionAD.ClassSchema);

    /// <inheritdoc />
    public void TestDirectoryAzure(Poco.DirectoryConnection poco) => TestDirectory(poco, TNT.DirectoryConnectionAzure.ClassSchema);

    /// <summary>
    /// Connects to the directory the unsaved connection describes; a connection that fails throws.
    /// </summary>
    private void TestDirectory(Poco.DirectoryConnection poco, SellenorRFLSchema schema)
    {
        var directoryConfiguration = _webClientConfiguration.CurrentValue.DirectoryConfiguration;
        // The Entra consent app id and secret and the MEF search path come from the web client
        // configuration, not from the poco.
        DirectoryServices.GetLoginDirectory(new DirectoryInitParametersByPoco(poco, schema, directoryConfiguration.EntraIdConfiguration.ConsentAppId,
            directoryConfiguration.EntraIdConfiguration.ConsentAppSecretKey) { SearchPath = directoryConfiguration.MefSearchPath }).TestConnection();
    }

    /// <inheritdoc />
    public Poco.DatabaseConnection GetDatabaseConnectionTemplateMSSQLOLE() => _databaseTemplateGenerator.Generate(Root.DatabaseType.MsSqlServerOle);

    /// <inheritdoc />
    public Poco.DatabaseConnection GetDatabaseConnectionTemplateMSSQLODBC() => _databaseTemplateGenerator.Generate(Root.DatabaseType.MsSqlServerOdbc);

    /// <inheritdoc />
    public Poco.DatabaseConnection GetDatabaseConnectionTemplatePostgreSQL() => _databaseTemplateGenerator.Generate(Root.DatabaseType.PostgreSql);

    /// <inheritdoc />
    public void TestDatabaseConnection(Poco.DatabaseConnection poco)
    {
        // The poco is copied into an unsaved tenant database connection entity only to get a
        // connection description from it; nothing is stored.
        var connection = TNT.Poco.Services.CreateEntity<TNT.DatabaseConnectionTenant>(null);
        MelvoRa.Gemini.Poco.Services.ExportToGeminiObject(poco, connection);
        // Starting a transaction opens a connection to the database; a connection that fails throws.
        var db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(connection.GetDatabaseConnection()));
        db.StartTransaction();
        // The rollback ends the test transaction, so the database is left unchanged.
        db.Rollback();
    }

    /// <inheritdoc />
    public Poco.Tenant ProvisionSingle(long id, bool reset = false)
    {
        // Reuses the multi path with one id, then reloads the tenant so the caller gets the full
        // poco rather than the state-change poco.
        ProvisionMulti(new List<long> { id }, reset);
        return GetSingle(id);
    }

    /// <inheritdoc />
    public SellenorList<Poco.TenantForStateChange> ProvisionMulti(List<long> tenant_ids, bool reset = false)
    {
        // Data of every tenant is uploaded before any state changes, so a failing upload leaves all states as they were.
        foreach (TNT.Tenant t in LoadTenants(tenant_ids, ObjAccess.AR_TNT_Tenant.MemberSchema.Provision))
        {
            // reset is passed through to every tenant's upload.
            _tenantService.UploadTenantData(t, reset);
        }

        // Every id is changed to Provisioned in one multi update, with the Provision right.
        return ChangeState(tenant_ids, Root.TenantState.Provisioned);
    }

    /// <inheritdoc />
    public Poco.Tenant RevokeSingle(long id)
    {
        // Same pattern as ProvisionSingle: revoke through the multi path, then reload.
        RevokeMulti(new List<long> { id });
        return GetSingle(id);
    }

    /// <inheritdoc />
    public SellenorList<Poco.TenantForStateChange> RevokeMulti(List<long> tenant_ids)
    {
        // The loaded tenants are not used; the call only makes the revoke fail when an id is
        // missing or lacks the Provision right.
        LoadTenants(tenant_ids, ObjAccess.AR_TNT_Tenant.MemberSchema.Provision);
        return ChangeState(tenant_ids, Root.TenantState.Revoked);
    }

    private SellenorList<Poco.TenantForStateChange> ChangeState(List<long> tenantIds, Root.TenantState state)
    {
        // Each update carries only the id and the new state; IgnoreMissingLastModDate is set
        // because no last-modification date is sent.
        return _tenantsForStateChangeService.UpdateMulti(tenantIds.Select(id => new Poco.TenantForStateChange
        {
            ID = id,
            State = (long)state,
            IgnoreMissingLastModDate = true
        }), parameters => { parameters.AccessRight = ObjAccess.AR_TNT_Tenant.MemberSchema.Provision; });
    }

    /// <summary>
    /// Loads the given tenants with the access right; an id not found or not accessible is reported as not found.
    /// </summary>
    private List<TNT.Tenant> LoadTenants(List<long> tenantIds, SellenorRFLSchemaElement accessRight)
    {
        // A null or empty id list is rejected before anything is loaded.
        if (tenantIds is null || tenantIds.Count == 0)
        {
            throw new ExceptionBadRequest("Must provide at least one tenant ID");
        }

        var gathered = new List<TNT.Tenant>();
        // One OR selector matches all ids, so the tenants are loaded in a single query.
        var selector = new SellenorDBSelector(Binding.OR);
        selector.AddNodes(tenantIds.Select(id => SellenorDBEntity.MemberSchema.ID.F(id)));
        _tenantsService.GetFiltered(selector, parameters =>
        {
            parameters.AccessRight = accessRight;
            // Raw entities are collected through BeforePocoCreation, because callers need
            // TNT.Tenant rather than the poco the service returns.
            parameters.BeforePocoCreation = gathered.Add;
            parameters.Bulk = _bulkLoaderFactory.CreateForTenants(tenantIds);
        });

        // Example: ids 1, 2, 3 with tenants 1 and 3 loaded gives "Tenant(s) with ID(s) 2 not
        // found". Except removes duplicates, so ids 1, 1 with tenant 1 loaded reports nothing
        // missing and returns one tenant.
        var missingIds = tenantIds.Except(gathered.Select(t => t.ObjectID)).ToList();
        if (missingIds.Count != 0)
        {
            throw new ExceptionNotFound($"Tenant(s) with ID(s) {string.Join(", ", missingIds)} not found");
        }

        return gathered;
    }

    /// <inheritdoc />
    public HttpResponseMessage DeploySingle(long id, List<long> server_ids, string redirectUri, bool verbose = false, int waittime_s = -1)
        => DeployMultiToServers(new MultiDeploymentData { TenantIds = new List<long> { id }, ServerIds = server_ids }, redirectUri, verbose, waittime_s);

    /// <inheritdoc />
    public HttpResponseMessage DeployMulti(List<long> tenant_ids, string redirectUri, bool verbose = false, int waittime_s = -1)
        => new DeployServerTask(AssignedServers(tenant_ids, null), redirectUri, verbose, waittime_s, _tasksService, _currentUserService.GetCurrentUser()).RunAsync();

    /// <inheritdoc />
    public HttpResponseMessage DeployMultiToServers(MultiDeploymentData multiDeploymentData, string redirectUri, bool verbose = false, int waittime_s = -1)
        => new DeployServerTask(AssignedServers(multiDeploymentData.TenantIds, multiDeploymentData.ServerIds), redirectUri, verbose, waittime_s, _tasksService, _currentUserService.GetCurrentUser()).RunAsync();

    /// <inheritdoc />
    public HttpResponseMessage UndeploySingle(long id, List<long> server_ids, string redirectUri, bool verbose = false, int waittime_s = -1)
        => new UndeployServerTask(AssignedServers(new List<long> { id }, server_ids), redirectUri, verbose, waittime_s, _tasksService, _currentUserService.GetCurrentUser()).RunAsync();

    /// <inheritdoc />
    public HttpResponseMessage UndeployMulti(List<long> tenant_ids, string redirectUri, bool verbose = false, int waittime_s = -1)
        => new UndeployServerTask(AssignedServers(tenant_ids, null), redirectUri, verbose, waittime_s, _tasksService, _currentUserService.GetCurrentUser()).RunAsync();

    /// <summary>
    /// Groups the provisioned tenants by the servers they are assigned to, or by the given servers when ids are given.
    /// </summary>
    private List<ServerToDeploy> AssignedServers(List<long> tenantIds, List<long> serverIds)
    {
        // Deploy and undeploy both load the tenants with the Deploy access right.
        List<TNT.Tenant> tenants = LoadTenants(tenantIds, ObjAccess.AR_TNT_Tenant.MemberSchema.Deploy);
        // A single tenant that is not Provisioned fails the whole request, before any task is
        // started.
        if (tenants.Any(t => t.State != (long)Root.TenantState.Provisioned))
        {
            throw new ExceptionNotFound("Tenant is not provisioned");
        }

        // Servers are gathered from the tenants' server states, kept only if they are in serverIds
        // (when given and non-empty), and made distinct by ObjectID.
        var servers = tenants.SelectMany(t => t.ServerStates.Select(st => st.Server))
            .Where(s => s != null && (serverIds == null || serverIds.Count == 0 || serverIds.Contains(s.ObjectID)))
            .GroupBy(s => s.ObjectID).Select(g => g.First());
        // Example: tenant A on servers 1 and 2 and tenant B on server 2 give server 1 with A and
        // server 2 with A and B; with serverIds 2 only, server 2 with A and B. A given server id
        // that none of the tenants is assigned to yields no entry.
        return servers.Select(s => new ServerToDeploy(s, tenants
            .Where(t => t.ServerStates.Any(st => st.Server?.ObjectID == s.ObjectID)).Select(t => t.ObjectID))).ToList();
    }

    /// <inheritdoc />
    public void RevokeAzureAdminConsent(long id)
    {
        // Indexing with [0] holds, because LoadTenants throws when the id is not found.
        TNT.Tenant tenant = LoadTenants(new List<long> { id }, ObjAccess.AR_TNT_Tenant.MemberSchema.Provision)[0];
        if (tenant.DirectoryAzure == null)
        {
            throw new ExceptionBadRequest($"Tenant '{tenant.DisplayName}' has no Microsoft Entra ID directory");
        }

        // Without a consented app the tenant's next sign-in asks for the admin consent again.
        _consentTenantUpdater.UpdateLastConsentedId(tenant.Identifier, null);
    }

    /// <inheritdoc />
    public SellenorList<DirectoryItem> GetUsers(long id, RequestDirMailEnabled request)
    {
        // A missing request falls back to defaults, and a null MailEnabledOnly counts as false.
        request ??= new RequestDirMailEnabled();
        return PocoEntity.Import<DirectoryItem, ObjAccess.DirectoryUser>(TenantDirectory(id).GetUsers(request.Prefix, request.MailEnabledOnly ?? false, null), true);
    }

    /// <inheritdoc />
    public SellenorList<DirectoryItem> GetGroups(long id, RequestDirGroups request)
    {
        request ??= new RequestDirGroups();
        // Dynamic groups are dropped unless the request includes them.
        return PocoEntity.Import<DirectoryItem, ObjAccess.DirectoryGroup>(TenantDirectory(id).GetGroups(request.Prefix, request.MailEnabledOnly ?? false, null)
            .Where(group => request.IncludeDynamic || !group.IsDynamic), true);
    }

    /// <summary>
    /// The directory is opened by the tenant's identifier; the tenant is loaded with the View right
    /// first, so an unknown id fails as not found.
    /// </summary>
    private IAccessDirectory TenantDirectory(long id) => DirectoryServices.GetDirectory(_directoryInitParametersFactory.ByTenantId(
        LoadTenants(new List<long> { id }, ObjAccess.AccessRightViewable.MemberSchema.View)[0].Identifier, TokenType.Tenant));

    /// <inheritdoc />
    public List<ObjAccess.Poco.Role.ReferenceObject> GetRoles(long id, RequestDirRoles request)
    {
        var retval = new List<ObjAccess.Poco.Role.ReferenceObject>();
        _tenantsService.GetSingle(id, parameters =>
        {
            // The roles are read while the tenant is loaded, inside the service's callback, so the
            // tenant entity and its identifier are at hand.
            parameters.BeforePocoCreation = tenant =>
            {
                request ??= new RequestDirRoles();
                SellenorDBSelector filter = new(Binding.AND);
                if (request.Prefix != null)
                {
                    // The prefix becomes a LIKE pattern: "Adm" matches roles whose display name
                    // starts with "Adm".
                    filter.AddNode(ObjAccess.Role.MemberSchema.DisplayName.F(request.Prefix + "*", Compare.LIKE));
                }

                if (request.IgnoreTemplates == true)
                {
                    // Only roles whose ReadOnly flag is false remain.
                    filter.AddNode(ObjAccess.Role.MemberSchema.ReadOnly.F(false));
                }

                SellenorDBCollection<ObjAccess.Role> entities;
                // The tenant's own security context is opened read-only and closed once the roles
                // are loaded.
                using (var ctx = _securityContextManager.GetSecurityContextReadOnly(tenant.Identifier, TokenType.Tenant))
                {
                    ctx.LoadRoles(out entities, filter);
                }

                foreach (ObjAccess.Role entity in entities)
                {
                    var role = new ObjAccess.Poco.Role.ReferenceObject();
                    role.Fill(entity);
                    retval.Add(role);
                }
            };
        });
        // Filled by the callback; the list is empty when no role matches.
        return retval;
    }

    /// <inheritdoc />
    public List<ObjAccess.Poco.Role.ReferenceObject> AddDirectoryItemsToRole(long id, TenantRequestAddToRole request)
    {
        SellenorDBCollection<ObjAccess.Role> roles = null;
        _tenantsService.GetSingle(id, parameters =>
        {
            // The roles are changed in the tenant's security context while the tenant is loaded;
            // the collection returned is captured for the import below.
            parameters.BeforePocoCreation = tenant =>
                roles = _tenantMaintenanceServices.AddDirectoryItemsToRoles(new TenantSecurityContextIdentifier(tenant), request);
        });
        return ObjAccess.Poco.Role.ReferenceObject.Import(roles);
    }

    /// <inheritdoc />
    public void ResetSingleSecurityContext(long id)
    {
        TNT.Tenant tenant = null;
        _tenantsService.GetSingle(id, parameters =>
        {
            parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
            // The entity is captured in the callback, because the reset below needs its identifier
            // after loading.
            parameters.BeforePocoCreation = t => tenant = t;
        });

        _tenantMaintenanceServices.ResetSecurityContext(tenant.Identifier, TokenType.Tenant);
        // The change-log entry is tied to the tenant's identifier and token representation, so it
        // is recorded for that tenant.
        _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Reset, "Security context was reset", tenant.Identifier, new TokenRepresentationByTenant(tenant));
    }

    /// <inheritdoc />
    public void UpdateSingleSecurityContext(long id)
    {
        _tenantsService.GetSingle(id, parameters =>
        {
            parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
            parameters.BeforePocoCreation = UpdateSecurityContext;
        });
    }

    /// <inheritdoc />
    public void UpdateAllSecurityContext()
    {
        _tenantsService.GetAll(parameters =>
        {
            parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
            // Every tenant the user may edit has its security context updated in turn, each with
            // its own change-log entry.
            parameters.BeforePocoCreation = UpdateSecurityContext;
        });
    }

    private void UpdateSecurityContext(TNT.Tenant t)
    {
        // Updates the security context before logging, so a failing update leaves no entry.
        _tenantMaintenanceServices.UpdateSecurityContext(t.Identifier, TokenType.Tenant);
        _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Update, "Security context was updated", t.Identifier, new TokenRepresentationByTenant(t));
    }

    /// <inheritdoc />
    public byte[] DownloadLicense(long id) => LoadTenantData(id, MelvoRa.Msx.ConfigData.ConfigData.POSTFIX_LICENSE, "License");

    /// <inheritdoc />
    public void UploadLicense(long id, RequestWithByteArray req) => SaveTenantData(id, MelvoRa.Msx.ConfigData.ConfigData.POSTFIX_LICENSE, req?.Data);

    /// <inheritdoc />
    public byte[] DownloadLdif(long id) => LoadTenantData(id, MelvoRa.Msx.ConfigData.ConfigData.POSTFIX_LDIF, "LDIF");

    /// <inheritdoc />
    public void UploadLdif(long id, RequestWithByteArray req) => SaveTenantData(id, MelvoRa.Msx.ConfigData.ConfigData.POSTFIX_LDIF, req?.Data);

    /// <inheritdoc />
    public async Task UploadLdifRaw(long id, HttpRequestMessage request) => UploadLdif(id, new RequestWithByteArray { Data = await request.Content.ReadAsByteArrayAsync() });

    /// <summary>
    /// The tenant validator's rules (name, login domains, directory and request settings) hold for a created or changed tenant.
    /// </summary>
    private void Validate(TNT.Tenant tenant)
    {
        var result = _tenantValidator.Validate(tenant);
        if (!result.IsValid)
        {
            // All messages are joined with spaces into one bad request, for example "Name is
            // required. Login domain is invalid.".
            throw new ExceptionBadRequest(string.Join(" ", result.Errors.Select(error => error.ErrorMessage)));
        }
    }

    /// <summary>
    /// The tenant's data stored beside its configuration under the postfix (license, LDIF).
    /// </summary>
    private byte[] LoadTenantData(long id, string postfix, string name)
    {
        // Reading needs the View right; the data is stored in the tenant's own database, under its
        // name, identifier and the postfix.
        TNT.Tenant tenant = LoadTenants(new List<long> { id }, ObjAccess.AccessRightViewable.MemberSchema.View)[0];
        using var config = MelvoRa.Msx.ConfigData.ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(), tenant.DisplayName, tenant.Identifier, postfix);
        // A tenant that never got this data fails as not found, before any load is tried.
        if (!config.Exists(false))
        {
            throw new ExceptionNotFound($"{name} of tenant '{tenant.DisplayName}' was not found.");
        }

        // A failed load turns the store's message into a server error.
        if (!config.Load(out string data, false, SellenorDuration.Zero, out string message))
        {
            throw new ExceptionServerError($"Could not read {name} data: {message}");
        }

        // The stored text is returned as UTF-8 bytes.
        return Encoding.UTF8.GetBytes(data);
    }

    private void SaveTenantData(long id, string postfix, byte[] data)
    {
        // Null or empty data is rejected before the tenant is loaded.
        if (data is null || data.Length == 0)
        {
            throw new ExceptionBadRequest("Must provide data");
        }

        // Writing needs the Edit right on the tenant.
        TNT.Tenant tenant = LoadTenants(new List<long> { id }, ObjAccess.AccessRightEditable.MemberSchema.Edit)[0];
        using var config = MelvoRa.Msx.ConfigData.ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(), tenant.DisplayName, tenant.Identifier, postfix);
        // The bytes are decoded as UTF-8 text before saving, matching how LoadTenantData encodes
        // them on the way out.
        if (!config.Save(Encoding.UTF8.GetString(data), false, SellenorDuration.Zero, true, out string message))
        {
            throw new ExceptionServerError($"Could not save data: {message}");
        }
    }
}
