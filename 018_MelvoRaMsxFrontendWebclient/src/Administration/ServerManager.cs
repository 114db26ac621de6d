/*
 * Manages server entities for the web client: reading, creating, updating and deleting them
 * through controller services, provisioning them by writing a per-server configuration store and
 * security context, and changing their state. Each public method passes a lambda to a controller
 * service that sets the access right, a bulk loader and callbacks such as BeforePocoCreation,
 * AfterLoad or AfterEntityExport. Those callbacks usually capture the loaded Server entity into a
 * local variable for the follow-up work. Deployment, undeployment and tenant moves are handed to
 * task objects whose RunAsync result is returned to the caller. Methods that alter server
 * configuration or state take the static ServerConfigLock.Lock_ServerModification lock, so they
 * run one at a time within the process. Remoting clients push configuration, provisioned tenants
 * and licenses to the servers.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Net.Http;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Dependencies;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using MelvoRa.Msx.Frontend.Webclient.Servers;
using MelvoRa.Msx.Frontend.Webclient.Servers.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using static MelvoRa.Gemini.SellenorDBFilter;
using static TNT.DatabaseConnectionExtensions;

namespace MelvoRa.Msx.Frontend.Webclient.Administration;

using ConfigData = MelvoRa.Msx.ConfigData.ConfigData;
using DatabaseConnectionTenant = TNT.DatabaseConnectionTenant;
using DBConnection = TC.DBConnection;
using DirectoryConnectionAD = TNT.DirectoryConnectionAD;
using DirectoryConnectionAzure = TNT.DirectoryConnectionAzure;
using DirectoryConnectionLDIF = TNT.DirectoryConnectionLDIF;
using FileSystemLocation = TC.FileSystemLocation;
using Poco = TNT.Poco;
using RemotingClient = MelvoRa.Mail.Msx.Remoting.Client;
using Root = TNT.Root;
using Server = TNT.Server;
using ServerConfig = TNT.ServerConfig;
using ServerDeploymentState = TNT.ServerDeploymentState;
using SmtpConnection = TNT.SmtpConnection;
using TenantProvisioned = TC.TenantProvisioned;
using TokenType = ObjAccess.Root.TokenType;
using ToolDomain = TC.ToolDomain;
using ToolServer = TC.ToolServer;

/// <inheritdoc cref="IServerManager" />
public class ServerManager : IServerManager
{
    private readonly ITransactionFactory _transactionFactory;
    private readonly IChangeLogService _changeLogService;
    private readonly ILogger<ServerManager> _logger;
    /// <summary>
    /// Holds the configuration snapshot taken once in the constructor, so later option changes are
    /// not seen by this instance.
    /// </summary>
    private readonly WebClientConfiguration _webClientConfiguration;
    private readonly ISessionDataEncyptor _sessionDataEncyptor;
    private readonly IRolesManagerInternal _rolesManagerInternal;
    private readonly IAccessorsManager _accessorsManager;
    private readonly IExternalUrlService _externalUrlService;
    private readonly ISecurityContextManager _securityContextManager;
    private readonly ICurrentUserService _currentUserService;
    /// <summary>
    /// Resolved lazily; only UploadServerConfig reads it, to get the connection string for the
    /// per-server config store.
    /// </summary>
    private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;
    private readonly IRemotingClientFactory _remotingClientFactory;
    /// <summary>
    /// Each of these controller services maps Server entities to a different poco shape: the full
    /// server, a creation payload, a state-change payload or a deployment payload. The chosen
    /// service decides which fields a call can read or write.
    /// </summary>
    private readonly IControllerServices<Poco.ServerForCreation, Server> _serversForCreationService;
    private readonly IControllerServices<Poco.ServerForDeployment, Server> _serversForDeploymentService;
    private readonly IControllerServicesAccessChecker _controllerServicesAccessChecker;
    private readonly IControllerServices<Poco.ServerForStateChange, Server> _serversForStateChangeService;
    private readonly IControllerServices<Poco.Server, Server> _serversService;
    private readonly ITasksService _tasksService;
    private readonly ITenantMaintenanceServices _tenantMaintenanceServices;
    private readonly ITenantService _tenantService;
    /// <summary>
    /// Shared bulk loader set up once in the constructor and reused by most calls. The per-request
    /// loaders from CreateBulkLoader are used only where deployment states must be limited to
    /// specific servers.
    /// </summary>
    private readonly BulkLoaderDatabase _bulkLoaderDatabase;

    /// <summary>
    /// Fixed entity ID under which UpdateServerData looks up the server's database connection in a
    /// config context. If an entity with this ID is missing, UpdateServerData creates one with it,
    /// so later uploads update that same entity instead of adding another connection.
    /// </summary>
    private const long ServerDatabaseId = -42;

    public ServerManager(ILogger<ServerManager> logger, ICurrentUserService currentUserService,
        IControllerServices<Poco.Server, Server> serversService,
        IControllerServices<Poco.ServerForCreation, Server> serversForCreationService,
        IControllerServices<Poco.ServerForStateChange, Server> serversForStateChangeService,
        IControllerServices<Poco.ServerForDeployment, Server> serversForDeploymentService,
        IControllerServicesAccessChecker controllerServicesAccessChecker, ITasksService tasksService,
        IRemotingClientFactory remotingClientFactory, ITenantService tenantService,
        Lazy<IDatabaseConfiguration> databaseConfiguration, ITenantMaintenanceServices tenantMaintenanceServices,
        ITransactionFactory transactionFactory, IChangeLogService changeLogService,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration, ISessionDataEncyptor sessionDataEncyptor,
        IRolesManagerInternal rolesManagerInternal, IAccessorsManager accessorsManager,
        IExternalUrlService externalUrlService, ISecurityContextManager securityContextManager,
        ITenantDependencyManager dependencyManagerTnt)
    {
        _logger = logger;

        _currentUserService = currentUserService;
        _serversService = serversService;
        _serversForCreationService = serversForCreationService;
        _serversForStateChangeService = serversForStateChangeService;
        _serversForDeploymentService = serversForDeploymentService;
        _controllerServicesAccessChecker = controllerServicesAccessChecker;
        _tasksService = tasksService;
        _remotingClientFactory = remotingClientFactory;
        _tenantService = tenantService;
        _databaseConfiguration = databaseConfiguration;
        _tenantMaintenanceServices = tenantMaintenanceServices;
        _transactionFactory = transactionFactory;
        _changeLogService = changeLogService;
        // CurrentValue is read only here, so the settings stay fixed for the lifetime of this
        // ServerManager.
        _webClientConfiguration = webClientConfiguration.CurrentValue;
        _sessionDataEncyptor = sessionDataEncyptor;
        _rolesManagerInternal = rolesManagerInternal;
        _accessorsManager = accessorsManager;
        _externalUrlService = externalUrlService;
        _securityContextManager = securityContextManager;

        // Registers the tenant dependency manager's rules for the Server schema with the shared
        // loader, so the controller services can use them whenever this loader is passed as
        // parameters.Bulk.
        _bulkLoaderDatabase = new BulkLoaderDatabase
        {
            Dependencies = { [Server.ClassSchema] = dependencyManagerTnt.ForSchema<Server>() }
        };

        // Tenants are added with a null selector, the same way CreateBulkLoader adds its
        // unfiltered schemas.
        _bulkLoaderDatabase.Add(TNT.Tenant.ClassSchema,null);
    }

    /// <summary>
    /// Convenience overload that wraps a single ID in a list, so the deployment states are limited
    /// to that one server.
    /// </summary>
    private BulkLoaderDatabase CreateBulkLoader(long serverId)
    {
        return CreateBulkLoader(new List<long> { serverId });
    }

    /// <summary>
    /// Builds a fresh bulk loader per request. ServerDeploymentState is the only schema given a
    /// selector; all other schemas get null. With no IDs (null or empty list) the deployment-state
    /// entry also gets null. GetAll relies on that.
    /// </summary>
    private BulkLoaderDatabase CreateBulkLoader(List<long>? serverIds = null)
    {
        // Builds an OR selector with one filter per server ID on the given schema element. For IDs
        // [5, 7] it matches deployment states whose Server is 5 or 7.
        SellenorDBSelector? CreatePagingSelectorForSE(SellenorRFLSchemaElement se)
        {
            if (serverIds == null || serverIds.Count == 0)
            {
                return null;
            }

            SellenorDBSelector filter = new(SellenorDBFilter.Binding.OR);

            filter.AddNodes(serverIds.Select(id => se.CreateFilter(id)));

            return filter;
        }

        var retVal = new BulkLoaderDatabase();
        retVal.Add(ServerDeploymentState.ClassSchema, CreatePagingSelectorForSE(ServerDeploymentState.MemberSchema.Server));
        retVal.Add(TNT.Tenant.ClassSchema, null);
        retVal.Add(ServerConfig.ClassSchema, null);
        retVal.Add(DatabaseConnectionTenant.ClassSchema, null);
        retVal.Add(DirectoryConnectionAD.ClassSchema, null);
        retVal.Add(DirectoryConnectionAzure.ClassSchema, null);
        retVal.Add(DirectoryConnectionLDIF.ClassSchema, null);
        retVal.Add(SmtpConnection.ClassSchema, null);

        return retVal;
    }

    private void SendConfigurationToServer(Server s)
    {
        // The remoting client targets ServerName only. The license methods below fall back from
        // Address to ServerName instead.
        var rmClient = _remotingClientFactory.CreateRemotingClient(s.ServerName, null, false);
        var serverConfigInfo = new ServerConfigInfo(s, _webClientConfiguration);

        // The configuration push and the provisioned-tenant push use separate try blocks on
        // purpose. A configuration failure is logged and rethrown. Inside SendConfiguration that
        // aborts GetSingle and skips the deployment-state update.
        try
        {
            string? config = _tenantMaintenanceServices.GetConfiguration(serverConfigInfo);
            rmClient.PutConfiguration(config, true);
        }
        catch (Exception e)
        {
            _logger.LogError("Could not send configuration to server '{ServerDisplayName}': {ExceptionMessage}",
                s.DisplayName, e.Message);
            _logger.LogDebug(e.StackTrace);
            throw;
        }

        // A failure while sending provisioned tenants is only logged and not rethrown, so
        // SendConfiguration still goes on to mark the tenant states as deployed.
        try
        {
            // The provisioned-tenant context is serialized to XML. Its crypt engine is keyed with
            // the remoting AllAccessPassword, the same value UpdateServerData writes into the
            // server's domain settings.
            string? provisionedTenantsSerialized =
                SellenorDBSerializerXML.SerializeToString(
                    LoadProvisionedTenantsContext(s, serverConfigInfo), new SellenorDBSerializerXML.Options()
                    {
                        CryptEngine = new SellenorDBCryptPassword(_webClientConfiguration.RemotingConfiguration
                            .AllAccessPassword)
                    });
            rmClient.TenantProvisionedUpdate(provisionedTenantsSerialized, 2);
        }
        catch (Exception e)
        {
            _logger.LogError("Could not send provisioned tenants to server '{ServerDisplayName}': {ExceptionMessage}",
                s.DisplayName, e.Message);
            _logger.LogDebug(e.StackTrace);
        }
    }

    /// <summary>
    /// Builds an in-memory context holding TenantProvisioned entries read from the server's
    /// collector configuration, each with its database, directory, relay and assigned domains. The
    /// config access opened here is disposed when the method returns. The returned memory context
    /// is independent of that access.
    /// </summary>
    private SellenorDBContext LoadProvisionedTenantsContext(Server s, ServerConfigInfo serverConfigInfo)
    {
        using var configData = _tenantMaintenanceServices.GetConfigurationAccess(serverConfigInfo, false);

        SellenorDBContext provisionedTenantsContext = SellenorDBDatabase.CreateMemoryContext();
        SellenorDBContext collectorConfigContext = ConfigServices.LoadConfiguration(configData, SellenorDuration.Zero, false);

        // Creates one not-equal node per tenant in the server's TenantStates, joined with AND
        // below. The load therefore returns the TenantProvisioned entries whose Identifier matches
        // none of those tenants. For example, with states for tenants "a" and "b", every entry
        // except "a" and "b" is loaded.
        IEnumerable<SellenorDBFilterNode> filterNodes = s.TenantStates.Select(
            ts => TenantProvisioned.MemberSchema.Identifier.F(ts.Tenant.Identifier, Compare.NE));
        SellenorDBSelector providedTenantsSelector = new(SellenorDBFilter.Binding.AND);
        providedTenantsSelector.AddNodes(filterNodes);
        collectorConfigContext.LoadEntities(out SellenorDBCollection<TenantProvisioned> tps, providedTenantsSelector);

        foreach (TenantProvisioned tp in tps)
        {
            //copy tenant provisioned into memory context
            TenantProvisioned tpInMemory = provisionedTenantsContext.CopyToContext(tp);
            // Each related entity is copied into the memory context, and its Tenant is pointed at
            // the in-memory copy. This keeps all relations inside provisionedTenantsContext
            // instead of referring back to collectorConfigContext.
            provisionedTenantsContext.CopyToContext(tp.Database).Tenant = tpInMemory;
            provisionedTenantsContext.CopyToContext(tp.Directory).Tenant = tpInMemory;
            provisionedTenantsContext.CopyToContext(tp.Relay).Tenant = tpInMemory;
            provisionedTenantsContext.CopyToContext(tp.AssignedDomains).Tenant = tpInMemory;
        }

        return provisionedTenantsContext;
    }

    /// <inheritdoc />
    public SellenorList<Poco.Server> GetAll()
    {
        // Uses a fresh bulk loader without server IDs, so deployment states get no per-server
        // selector. Results are sorted by display name, and each poco's LockedBy is turned into a
        // user display name.
        return _serversService.GetFiltered(SortByDisplayName,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                parameters.AfterPocoCreation = (_, poco) => { ReplaceLockedByWithDisplayName((Poco.Server?)poco); };
                parameters.Bulk = CreateBulkLoader();
            });
    }

    /// <inheritdoc />
    public Poco.Server GetSingle(long id)
    {
        return _serversService.GetSingle(id,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                parameters.AfterPocoCreation = (_, poco) => { ReplaceLockedByWithDisplayName((Poco.Server?)poco); };
                parameters.Bulk = CreateBulkLoader(id);
            });
    }

    /// <inheritdoc />
    public Poco.Server CreateSingle(Poco.ServerForCreation poco)
    {
        // Every new server gets its own Config with a generated identifier of the form "srv-" plus
        // a hyphenated GUID. This identifier later keys the server's configuration store, its
        // security context and EditConfig lookups.
        poco.Config = new Poco.Config
        {
            DisplayName = poco.DisplayName + " configuration",
            Identifier = "srv-" + Guid.NewGuid().ToString("D")
        };

        Poco.Server retVal = _serversForCreationService.CreateSingle(poco,
            parameters =>
            {
                // Order matters: FillMissingValues sets State and TemplatePoco before
                // CheckValidity checks required fields and uniqueness in creation mode.
                parameters.AfterEntityExport = e =>
                {
                    FillMissingValues(e);
                    CheckValidity(e, true);
                };
                parameters.AfterReferencedObjects = CheckReferences;
                parameters.Bulk = _bulkLoaderDatabase;
            });

        ReplaceLockedByWithDisplayName(retVal);
        return retVal;
    }

    /// <summary>
    /// Rewrites LockedBy on the returned poco from the stored lock value to the matching user's
    /// display name. If LockedBy is null or empty, or no user is found in the current security
    /// context, the stored value is left as it is.
    /// </summary>
    private void ReplaceLockedByWithDisplayName(Poco.Server? poco)
    {
        if (string.IsNullOrEmpty(poco?.Config?.LockedBy))
        {
            return;
        }

        ObjAccess.DirectoryUser? dirUser = _tenantMaintenanceServices.TryGetUserFromCurrentSecurityContext(poco.Config.LockedBy);
        if (dirUser == null)
        {
            return;
        }

        poco.Config.LockedBy = dirUser.DisplayName;
    }

    /// <inheritdoc />
    public HttpResponseMessage CreateSingleProvisioned(Poco.ServerForCreation poco)
    {
        poco.Config = new Poco.Config
        {
            DisplayName = poco.DisplayName + " configuration",
            Identifier = "srv-" + Guid.NewGuid().ToString("D")
        };
        // Creation, config upload and the state change run inside the shared modification lock, so
        // no other locked server operation can interleave between them.
        lock (ServerConfigLock.Lock_ServerModification)
        {
            // create server
            Server? s = null;
            // The return value is discarded. The exported entity is captured into s by the
            // AfterEntityExport callback, because the follow-up steps need the entity and not the
            // poco.
            _serversForCreationService.CreateSingle(poco,
                parameters =>
                {
                    parameters.AfterEntityExport = e =>
                    {
                        FillMissingValues(e);
                        CheckValidity(e, true);
                        s = e;
                    };
                    parameters.AfterReferencedObjects = CheckReferences;
                    parameters.Bulk = _bulkLoaderDatabase;
                });
            // The config store is written before the state change. If UploadServerConfig throws,
            // the server is never marked Provisioned.
            UploadServerConfig(s!, false);

            // invoke provisioning and download
            Poco.ServerForStateChange sfsc = new()
            {
                State = (long)Root.ServerState.Provisioned,
                IgnoreMissingLastModDate = true
            };
            // IgnoreMissingLastModDate lets this state-only update go through without the client
            // supplying a last-modified date. The Provision right is required here, not Edit.
            _serversForStateChangeService.UpdateSingle(s!.ObjectID, sfsc,
                parameters => { parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Provision; });

            // return config.zip
            var configInfo = new ServerConfigInfo(s!, _webClientConfiguration);
            // Returns the configuration package for the newly provisioned server as the HTTP
            // response.
            return _tenantMaintenanceServices.DownloadConfiguration(configInfo);
        }
    }

    /// <inheritdoc />
    public Poco.Server UpdateSingle(long id, Poco.Server tnt)
    {
        // The lock keeps the comparison of deployed tenants and the write together, so no other
        // locked server operation can interleave between them.
        lock (ServerConfigLock.Lock_ServerModification)
        {
            IList<TNT.Tenant>? deployedTenants = null;

            Poco.Server retVal = _serversService.UpdateSingle(id, tnt,
                parameters =>
                {
                    parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                    // Captures the tenants that are deployed before the update is applied, so
                    // AfterReferencedObjects can compare them with the changed tenant list.
                    parameters.AfterLoad = e =>
                    {
                        deployedTenants =
                            e.TenantStates.Where(st => st.State == (long)Root.DeploymentState.Deployed)
                                .Select(st => st.Tenant).ToList();
                    };
                    parameters.AfterEntityExport = e => { CheckValidity(e, false); };
                    // Rejects any update that drops a currently deployed tenant. Example: deployed
                    // tenants with IDs 3 and 8, and tenant states after the change for 3 and 9.
                    // Then missing is [8], and the error names tenant 8's display name. Adding
                    // tenants or removing undeployed ones passes.
                    parameters.AfterReferencedObjects = e =>
                    {
                        CheckReferences(e);
                        IEnumerable<TNT.Tenant?> tenantsAfterChange = e.TenantStates.Select(st => st.Tenant);
                        List<long> missing = deployedTenants.Select(t => t.ObjectID)
                            .Except(tenantsAfterChange.Select(t => t.ObjectID)).ToList();
                        if (missing.Count != 0)
                        {
                            string tenantList = "'" + string.Join("', '",
                                deployedTenants.Where(t => missing.Contains(t.ObjectID)).Select(t => t.DisplayName)) + "'";

                            throw new ExceptionBadRequest(
                                "Cannot remove deployed tenants(s) " + tenantList + " from server");
                        }
                    };
                    parameters.Bulk = _bulkLoaderDatabase;
                });

            ReplaceLockedByWithDisplayName(retVal);
            return retVal;
        }
    }

    /// <inheritdoc />
    public void DeleteSingle(long id, bool force = false, bool removeData = false)
    {
        // Captured in BeforeDelete before PrepareDeletion deletes the Config entity, because
        // afterwards the identifier is needed to remove the server's data.
        string? identifierToRemove = null;
        _serversService.DeleteSingle(id,
            parameters =>
            {
                parameters.BeforeDelete = e =>
                {
                    identifierToRemove = e.Config.Identifier;
                    PrepareDeletion(e, force);
                };
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                parameters.Bulk = _bulkLoaderDatabase;
            });

        // Data removal runs only after DeleteSingle returns without throwing, so a rejected
        // deletion leaves the data in place.
        if (removeData)
        {
            _tenantService.RemoveDataForServerConfig(identifierToRemove);
        }
    }


    /// <inheritdoc />
    public DeleteMultipleResult DeleteMulti(IEnumerable<long> ids, bool force = false, bool removeData = false)
    {
        // Collects one config identifier per server whose BeforeDelete got past PrepareDeletion. A
        // server whose PrepareDeletion throws adds nothing.
        List<string?> identifiersToRemove = new();
        DeleteMultipleResult retVal = _serversService.DeleteMulti(ids,
            parameters =>
            {
                parameters.BeforeDelete = e =>
                {
                    PrepareDeletion(e, force);
                    identifiersToRemove.Add(e.Config.Identifier);
                };
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                parameters.Bulk = _bulkLoaderDatabase;
            });
        if (removeData)
        {
            _tenantService.RemoveDataForServerConfigs(identifiersToRemove);
        }
        return retVal;
    }

    /// <inheritdoc />
    public Poco.Server ProvisionSingle(long id, bool reset = false)
    {
        lock (ServerConfigLock.Lock_ServerModification)
        {
            Server? server = null;
            // The loaded entity is captured before poco creation, because UploadServerConfig needs
            // the entity with its Config.
            _serversForStateChangeService.GetSingle(id,
                parameters =>
                {
                    parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Provision;
                    parameters.BeforePocoCreation = (e) => server = e;
                    parameters.Bulk = _bulkLoaderDatabase;
                });
            // With reset true, the config store is rebuilt from the template and the security
            // context is reinitialised even if both already exist.
            UploadServerConfig(server!, reset);

            Poco.ServerForStateChange sfsc = new()
            {
                State = (long)Root.ServerState.Provisioned,
                IgnoreMissingLastModDate = true
            };
            return _serversForStateChangeService.UpdateSingle(id, sfsc,
                parameters => { parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Provision; });
        }
    }

    /// <inheritdoc />
    public SellenorList<Poco.ServerForStateChange> ProvisionMulti(List<long> serverIds, bool reset = false)
    {
        // A null list is treated as empty.
        serverIds ??= new List<long>();

        // The OR selector combines the display-name sorter with one ID filter per requested
        // server. For IDs [4, 9] it matches servers 4 or 9, in display-name order.
        var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        selector.AddNodes(SortByDisplayName.Sorter);
        selector.AddNodes(serverIds.Select(id => SellenorDBEntity.MemberSchema.ID.F(id)));

        lock (ServerConfigLock.Lock_ServerModification)
        {
            var gatheredServers = new List<Server>();
            _serversForStateChangeService.GetFiltered(selector,
                parameters =>
                {
                    parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Provision;
                    parameters.BeforePocoCreation = e => { gatheredServers.Add(e); };
                    parameters.Bulk = _bulkLoaderDatabase;
                });

            // Uploads happen one server at a time inside the lock. An exception stops the loop
            // before any state is changed.
            foreach (Server s in gatheredServers)
            {
                UploadServerConfig(s, reset);
            }

            // One Provisioned state change is built per requested ID. The Select is lazy, so the
            // pocos are created when UpdateMulti enumerates it.
            var sfscs = serverIds.Select((id) =>
            {
                Poco.ServerForStateChange retVal = new()
                {
                    ID = id,
                    State = (long)Root.ServerState.Provisioned,
                    IgnoreMissingLastModDate = true
                };
                return retVal;
            });

            return _serversForStateChangeService.UpdateMulti(sfscs, parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Provision;
            });
        }
    }

    /// <inheritdoc />
    public HttpResponseMessage DeploySingle(long id, List<long>? tenantIds, string redirectUri, bool verbose = false,
        int waittimeInSeconds = -1)
    {
        Server? gatheredCfg = null;
        _serversService.GetSingle(id,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Deploy;
                parameters.BeforePocoCreation = e =>
                {
                    // Only Provisioned servers can be deployed. Any other state fails with
                    // ExceptionNotFound before the task is created.
                    if ((Root.ServerState)e.State != Root.ServerState.Provisioned)
                    {
                        throw new ExceptionNotFound($"Server with ID {id} is not provisioned");
                    }

                    gatheredCfg = e;
                };
                parameters.Bulk = CreateBulkLoader(id);
            });

        // tenantIds is passed through to the task unchanged, including null.
        List<ServerToDeploy> deploymentData = new()
        {
            new ServerToDeploy(gatheredCfg!, tenantIds)
        };

        User user = _currentUserService.GetCurrentUser();
        // The deployment runs as a task owned by the current user. RunAsync produces the HTTP
        // response, and redirectUri, verbose and waittimeInSeconds are handed to the task.
        var task = new DeployServerTask(deploymentData, redirectUri, verbose, waittimeInSeconds, _tasksService, user);
        return task.RunAsync();
    }

    /// <inheritdoc />
    public HttpResponseMessage DeployMulti(List<long> serverIds, string redirectUri, bool verbose = false,
        int waittimeInSeconds = -1)
    {
        if (serverIds is null || serverIds.Count == 0)
        {
            throw new ExceptionBadRequest("Must provide at least one server ID");
        }

        var gatheredCfgs = new List<Server>();
        var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        // One ID filter per requested server, joined with OR. Every loaded server must be
        // Provisioned, or the whole call fails.
        selector.AddNodes(serverIds.Select(id => SellenorDBEntity.MemberSchema.ID.F(id)));
        _serversService.GetFiltered(selector,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Deploy;
                parameters.BeforePocoCreation = e =>
                {
                    if ((Root.ServerState)e.State != Root.ServerState.Provisioned)
                    {
                        throw new ExceptionNotFound($"Server with ID {e.ObjectID} is not provisioned");
                    }

                    gatheredCfgs.Add(e);
                };
                parameters.Bulk = CreateBulkLoader(serverIds);
            });

        // A count mismatch means some requested IDs were not returned. Example: request [1, 2, 5]
        // with 1 and 5 found gives "Server with ID 2 not found". Request [2, 6] with none found
        // gives "Servers with IDs 2, 6 not found".
        if (serverIds.Count != gatheredCfgs.Count)
        {
            var foundIds = gatheredCfgs.Select(mc => mc.ID);
            var missingIds = serverIds.Except(foundIds).ToList();
            string serverText = (1 == missingIds.Count) ? "Server" : "Servers";
            string withIdText = (1 == missingIds.Count) ? "ID" : "IDs";
            string idText = string.Join(", ", missingIds);
            throw new ExceptionNotFound($"{serverText} with {withIdText} {idText} not found");
        }

        // Unlike DeploySingle, no tenant IDs are given, so each server is deployed with the
        // ServerToDeploy default for tenants.
        List<ServerToDeploy> deploymentData = gatheredCfgs.Select(s =>
        {
            return new ServerToDeploy(s);
        }).ToList();

        User user = _currentUserService.GetCurrentUser();
        var task = new DeployServerTask(deploymentData, redirectUri, verbose, waittimeInSeconds, _tasksService, user);
        return task.RunAsync();
    }

    /// <inheritdoc />
    public void SendConfiguration(long id)
    {
        lock (ServerConfigLock.Lock_ServerModification)
        {
            // SendConfigurationToServer runs as the BeforePocoCreation callback. A configuration
            // push failure is rethrown there, so GetSingle throws and the update below never runs.
            Action<GetParameters<Server>> getParameters = parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Deploy;
                parameters.BeforePocoCreation = SendConfigurationToServer;
                parameters.Bulk = _bulkLoaderDatabase;
            };
            _serversService.GetSingle(id, getParameters);

            // update deployment state
            var now = SellenorDateTime.Now;
            var srv = new Poco.ServerForDeployment
            {
                IgnoreMissingLastModDate = true,
                LastDeployment = now.DateTime
            };

            Action<UpdateParameters<Server>> ar = parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Deploy;
                // The tenant-state pocos are built from the states loaded for the entity, so their
                // IDs match existing records. Each state is set to Deployed with an empty
                // FailReason, whether or not the provisioned-tenant push succeeded.
                parameters.AfterLoad = e =>
                {
                    srv.TenantStates = new List<Poco.ServerDeploymentState>();
                    srv.LastDeployment = now.DateTime;

                    foreach (var state in e.TenantStates)
                    {
                        var tsPoco = new Poco.ServerDeploymentState()
                        {
                            ID = state.ObjectID,
                            IgnoreMissingLastModDate = true,
                            LastDeployment = now.DateTime,
                            State = (long)Root.DeploymentState.Deployed,
                            FailReason = string.Empty
                        };
                        srv.TenantStates.Add(tsPoco);
                    }
                };
                parameters.Bulk = _bulkLoaderDatabase;
            };

            _serversForDeploymentService.UpdateSingle(id, srv, ar);
        }
    }

    /// <inheritdoc />
    public HttpResponseMessage UndeploySingle(long id, List<long>? tenantIds, string redirectUri, bool verbose = false,
        int waittimeInSeconds = -1)
    {
        // Unlike DeploySingle, the server's state is not checked here. Any server readable with
        // the Deploy right can be undeployed.
        Server? gatheredCfg = null;
        _serversService.GetSingle(id,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Deploy;
                parameters.BeforePocoCreation = e => { gatheredCfg = e; };
                parameters.Bulk = CreateBulkLoader(id);
            });

        var deploymentData = new List<ServerToDeploy>
        {
            new ServerToDeploy(gatheredCfg!, tenantIds)
        };

        User user = _currentUserService.GetCurrentUser();
        var task = new UndeployServerTask(deploymentData, redirectUri, verbose, waittimeInSeconds, _tasksService, user);
        return task.RunAsync();
    }

    /// <inheritdoc />
    public HttpResponseMessage UndeployMulti(List<long> serverIds, string redirectUri, bool verbose = false,
        int waittimeInSeconds = -1)
    {
        // Mirrors DeployMulti, except that no Provisioned check is made on the loaded servers.
        if (serverIds is null || serverIds.Count == 0)
        {
            throw new ExceptionBadRequest("Must provide at least one server ID");
        }

        var gatheredCfgs = new List<Server>();
        var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        selector.AddNodes(serverIds.Select(id => SellenorDBEntity.MemberSchema.ID.F(id)));
        _serversService.GetFiltered(selector,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Deploy;
                parameters.BeforePocoCreation = e => { gatheredCfgs.Add(e); };
                parameters.Bulk = CreateBulkLoader(serverIds);
            });

        // Same missing-ID message as DeployMulti. For example, request [7, 8] with only 7 found
        // gives "Server with ID 8 not found".
        if (serverIds.Count != gatheredCfgs.Count)
        {
            var foundIds = gatheredCfgs.Select(mc => mc.ID);
            var missingIds = serverIds.Except(foundIds).ToList();
            string serverText = (1 == missingIds.Count) ? "Server" : "Servers";
            string withIdText = (1 == missingIds.Count) ? "ID" : "IDs";
            string idText = string.Join(", ", missingIds);
            throw new ExceptionNotFound($"{serverText} with {withIdText} {idText} not found");
        }

        var deploymentData = gatheredCfgs.Select(s =>
        {
            return new ServerToDeploy(s);
        }).ToList();

        User user = _currentUserService.GetCurrentUser();
        var task = new UndeployServerTask(deploymentData, redirectUri, verbose, waittimeInSeconds, _tasksService, user);
        return task.RunAsync();
    }

    /// <inheritdoc />
    public List<Poco.Server.ReferenceObject> GetOtherServers(long id)
    {
        // Selects servers other than id whose state is Provisioned. These are candidate targets
        // for MoveAllTenantsToOtherServer, which also requires a provisioned target.
        var filter = new SellenorDBSelector();
        filter.AddNode(SellenorDBEntity.MemberSchema.ID.F(id, Compare.NE));
        filter.AddNode(Server.MemberSchema.State.F(Root.ServerState.Provisioned));

        using ReadonlyContext readonlyContext = _transactionFactory.CreateReadonlyContextTNT();
        readonlyContext.Context.LoadEntities(out SellenorDBCollection<Server> servers, filter);

        // Keeps only servers for which the caller has both the Deploy permission and the Deploy
        // access right.
        return Poco.Server.ReferenceObject.Import<Poco.Server.ReferenceObject, Server>(servers.Where(e =>
            _controllerServicesAccessChecker.HasPermissionAndAccessBySchemaElement(e,
                ObjAccess.Perm_TNT_Server.MemberSchema.Deploy, ObjAccess.AR_TNT_Server.MemberSchema.Deploy)));
    }

    /// <inheritdoc />
    public HttpResponseMessage MoveAllTenantsToOtherServer(long fromId, long toId, string redirectUri,
        bool verbose = false, int waittimeInSeconds = -1)
    {
        if (fromId == toId)
        {
            throw new ExceptionBadRequest("Cannot move tenant(s) from server to itself.");
        }

        var servers = new List<Server>();
        // Loads both servers in one query with an OR of two ID filters. The deployment-state
        // selector is limited to the source server.
        SellenorDBSelector gdbs = new(SellenorDBFilter.Binding.OR);
        gdbs.AddNode(SellenorDBEntity.MemberSchema.ID.CreateFilter(fromId));
        gdbs.AddNode(SellenorDBEntity.MemberSchema.ID.CreateFilter(toId));
        _serversService.GetFiltered(gdbs,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Deploy;
                parameters.BeforePocoCreation = e => servers.Add(e);
                parameters.Bulk = CreateBulkLoader(fromId);
            });

        // The source is required to exist. Its state is not checked, while the target must also be
        // Provisioned.
        var srcServer = servers.FirstOrDefault(s => s.ObjectID == fromId);
        if (srcServer == null)
        {
            throw new ExceptionBadRequest($"Source server with ID {fromId} was not found. Cannot move tenants.");
        }

        var destServer = servers.FirstOrDefault(s => s.ObjectID == toId)
                         ?? throw new ExceptionBadRequest(
                             $"Target server with ID {toId} was not found. Cannot move tenants.");

        if ((Root.ServerState)destServer.State != Root.ServerState.Provisioned)
        {
            throw new ExceptionBadRequest("Target server '" + destServer.DisplayName +
                                          "' is not provisioned. Cannot move tenant(s).");
        }

        User user = _currentUserService.GetCurrentUser();
        var task = new MoveServerTask(srcServer, destServer, redirectUri, verbose, waittimeInSeconds, _tasksService,
            user);
        return task.RunAsync();
    }

    /// <inheritdoc />
    public Poco.Server DeactivateSingle(long id)
    {
        lock (ServerConfigLock.Lock_ServerModification)
        {
            // Deactivation is an update to State, checked by CheckUsage after export. A server
            // that still has tenants not undeployed, or tenants dedicated to it, is rejected with
            // ExceptionPreconditionFailed.
            Poco.ServerForStateChange sfsc = new()
            {
                State = (long)Root.ServerState.Deactivated,
                IgnoreMissingLastModDate = true
            };
            Action<UpdateParameters<Server>> ar = parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Provision;
                parameters.AfterEntityExport = CheckUsage;
                parameters.Bulk = _bulkLoaderDatabase;
            };
            return _serversForStateChangeService.UpdateSingle(id, sfsc, ar);
        }
    }

    /// <inheritdoc />
    public SellenorList<Poco.ServerForStateChange> DeactivateMulti(List<long> serverIds)
    {
        lock (ServerConfigLock.Lock_ServerModification)
        {
            // One Deactivated state change per ID. The lazy Select is enumerated by UpdateMulti,
            // and each server is checked by CheckUsage.
            var sfscs = serverIds.Select((id) =>
            {
                Poco.ServerForStateChange retVal = new()
                {
                    ID = id,
                    State = (long)Root.ServerState.Deactivated,
                    IgnoreMissingLastModDate = true
                };
                return retVal;
            });

            return _serversForStateChangeService.UpdateMulti(sfscs, parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Provision;
                parameters.AfterEntityExport = CheckUsage;
                parameters.Bulk = _bulkLoaderDatabase;
            });
        }
    }

    /// <inheritdoc />
    public List<ObjAccess.Poco.Role.ReferenceObject> GetRoles(long id, RequestDirRoles request)
    {
        var retval = new List<ObjAccess.Poco.Role.ReferenceObject>();

        _serversService.GetSingle(id, parameters =>
        {
            // Roles are read from the server's own security context, keyed by its config
            // identifier, while the controller service loads the server.
            parameters.BeforePocoCreation = server =>
            {
                // A null request is replaced by an empty one, so both optional filters below are
                // skipped.
                request ??= new RequestDirRoles();
                SellenorDBSelector filter = new(SellenorDBFilter.Binding.AND);
                // A prefix becomes a LIKE pattern with a trailing wildcard. For example, "Adm"
                // matches display names starting with "Adm".
                if (request.Prefix != null)
                {
                    filter.AddNode(ObjAccess.Role.MemberSchema.DisplayName.F(request.Prefix + "*", Compare.LIKE));
                }

                // Only IgnoreTemplates == true adds the filter. Read-only roles are then excluded.
                // False or null leaves them in.
                if (request.IgnoreTemplates.HasValue)
                {
                    if (request.IgnoreTemplates.Value)
                    {
                        filter.AddNode(ObjAccess.Role.MemberSchema.ReadOnly.F(false));
                    }
                }

                SellenorDBCollection<ObjAccess.Role> entities;
                // The security context is disposed right after loading. The loaded entities are
                // then converted into reference objects.
                using (var ctx =
                       _securityContextManager.GetSecurityContextReadOnly(server.Config!.Identifier, TokenType.Server))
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
            parameters.Bulk = _bulkLoaderDatabase;
        });
        return retval;
    }

    /// <inheritdoc />
    public List<ObjAccess.Poco.Role.ReferenceObject> AddDirectoryItemsToRole(long id, TenantRequestAddToRole request)
    {
        SellenorDBCollection<ObjAccess.Role>? roles = null;

        _serversService.GetSingle(id,
            parameters =>
            {
                parameters.BeforePocoCreation = server =>
                {
                    // The role changes are made in the server's security context, identified from
                    // the loaded server. The returned collection is converted into reference
                    // objects after GetSingle completes.
                    roles = _tenantMaintenanceServices.AddDirectoryItemsToRoles(new ServerSecurityContextIdentifier(server), request);
                };
                parameters.Bulk = _bulkLoaderDatabase;
            });

        return ObjAccess.Poco.Role.ReferenceObject.Import(roles);
    }

    /// <summary>
    /// Creates or refreshes the server's configuration store, keyed by its Config identifier. With
    /// reset true or no existing store, the store is rebuilt from the template file and the
    /// security context is reinitialised if missing or reset. Otherwise the existing configuration
    /// is loaded, refreshed by UpdateServerData, and saved only when something changed.
    /// </summary>
    private void UploadServerConfig(Server server, bool reset)
    {
        using var configData = ConfigData.CreateForTenant(_databaseConfiguration.Value.GetDatabaseConnectionStringConfig(),
            server.DisplayName + " Config", server.Config!.Identifier!, null);
        if (!configData.Exists(false) || reset)
        {
            // Here a missing template is an error. FillMissingValues instead falls back to a
            // built-in default when its own template is missing.
            string templateLocation = _webClientConfiguration.MultiTenantConfiguration.TemplateLocationConfiguration.ServerConfig;
            if (string.IsNullOrWhiteSpace(templateLocation))
            {
                throw new ExceptionServerError("Server configuration template file is not configured");
            }

            if (!File.Exists(templateLocation))
            {
                throw new ExceptionServerError("Server configuration template file '" + templateLocation + "' was not found");
            }

            string configData1 = File.ReadAllText(templateLocation, Encoding.UTF8);
            // PrepareForUpload merges the server's settings and database connection into the
            // template XML before it is saved.
            string configDataWithDbConnection = PrepareForUpload(server, configData1);
            if (!configData.Save(configDataWithDbConnection, false, SellenorDuration.Zero, true, out string? error))
            {
                throw new ExceptionServerError("Could not upload initial configuration for server '" +
                                               server.DisplayName + "'")
                { Details = error };
            }

            // The security context is opened with a lock kept for the duration of the using block
            // and reinitialised only when it does not exist yet or reset is requested.
            using (ISecurityContext securityContext = _securityContextManager.GetSecurityContextKeepLock(server.Config.Identifier!, TokenType.Server))
            {
                if (!securityContext.Exists || reset)
                {
                    securityContext.ReInit();
                }
            }
        }
        else
        {
            // When the store already exists, only the ToolServer and domain settings are refreshed
            // in memory. This keeps any other configuration already present in the store.
            SellenorDBContext configDataInMemory = ConfigServices.LoadConfiguration(configData, SellenorDuration.Zero, false);

            ToolServer ts = configDataInMemory.GetSingleInstance<ToolServer>();
            UpdateServerData(configDataInMemory, server, ts);

            // Saving is skipped when UpdateServerData changed nothing, which avoids rewriting an
            // unchanged configuration.
            if (configDataInMemory.HasChangedEntities())
            {
                configDataInMemory.UpdateChangedEntities();
                ConfigServices.SaveConfiguration(configDataInMemory, configData, SellenorDuration.Zero, false);
            }
        }
    }

    /// <summary>
    /// Parses the template XML with its crypt engine, registers the TC schema, and opens an
    /// ID-managed context. It adds the server data, applies the changes, and serializes the context
    /// back to XML with the same crypt engine type.
    /// </summary>
    private string PrepareForUpload(Server s, string data)
    {
        var source = new SellenorDBDatabaseXML(data)
        {
            CryptEngine = new SellenorDBCrypt()
        };

        // The TC schema must be registered on the source's schema set before Open, so the
        // template's entities can be read.
        TC.Root.RegisterSchema(source.SchemaSet);
        source.Open();

        SellenorDBContext ctx = source.CreateContext();

        // An ID manager is set before new entities are added by AddServerData.
        ctx.IdManagerProvider = new MelvoRa.Gemini.ToolConfiguration.SellenorDBIdManagerClassID.Provider(ctx);
        ctx.CacheAllSchemata();

        AddServerData(ctx, s);

        ctx.UpdateChangedEntities();

        return SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options() { CryptEngine = new SellenorDBCrypt() });
    }

    private void AddServerData(SellenorDBContext ctx, Server s)
    {
        // Rebuilds the ToolServer from the template stored on the server entity. FillMissingValues
        // sets that template at creation, from the template file or the built-in default.
        var ts = MelvoRa.Gemini.Poco.Services.DeserializeFromPoco<TC.Poco.ToolServer, ToolServer>(ctx, s.TemplatePoco);
        UpdateServerData(ctx, s, ts);
    }

    /// <summary>
    /// Writes server-specific settings into the ToolDomain and ToolServer of a config context. It
    /// also ensures one database connection entity with ServerDatabaseId exists and points at the
    /// web client's database. It is used both for a new upload and for refreshing an existing
    /// store.
    /// </summary>
    private void UpdateServerData(SellenorDBContext ctx, Server s, ToolServer ts)
    {
        // update domain settings of configuration
        ToolDomain toolDomain = ctx.GetSingleInstance<ToolDomain>();
        toolDomain.AllAccessPassword = _webClientConfiguration.RemotingConfiguration.AllAccessPassword;
        // Each administrator becomes one pattern line, joined with CRLF. Administrators ["a@x",
        // "b@x"] give "04;a@x;;;a@x\r\n04;b@x;;;b@x".
        toolDomain.Administrators.Patterns = string.Join("\r\n", s.Administrators.Select(str => "04;" + str + ";;;" + str));
        toolDomain.Notifier.Patterns = "04;" + s.NotificationSender + ";;;" + s.NotificationSender;
        toolDomain.Reply.Patterns = "04;" + s.NotificationReplyTo + ";;;" + s.NotificationReplyTo;
        // A port of 0 on the server means the configured remoting port is used instead.
        toolDomain.RemotingPort = s.Port != 0 ? s.Port : _webClientConfiguration.RemotingConfiguration.RemotingPort;

        toolDomain.WebClientUrl = _externalUrlService.GetExternalUrl();

        ts.Domain = toolDomain;

        // update server data
        ts.Name = s.ServerName;
        ts.IPAddress = s.Address;
        ts.EMailUseDomainDefaults = true;

        // set database for this server to initial configuration connection string
        DBConnection newOrUpdatedDatabaseConnection = CreateDbConnection(null);
        ctx.LoadEntityByID(out DBConnection? dbToUpdate, ServerDatabaseId);
        // On refresh, only the fields set on the fresh connection are copied onto the existing
        // entity. KeepValueIfUnchanged wraps the copy so values that end up equal are not marked
        // as changed. Together with HasChangedEntities in UploadServerConfig, this avoids needless
        // saves.
        if (dbToUpdate != null)
        {
            using var _ = new SellenorDBEntity.KeepValueIfUnchanged(dbToUpdate);
            SellenorReflection.CopyData(dbToUpdate, newOrUpdatedDatabaseConnection,
                newOrUpdatedDatabaseConnection.ChangedElements);
        }
        else
        {
            DBConnection newDatabaseConnection =
                ctx.CopyToContext(newOrUpdatedDatabaseConnection);
            // The ID is forced to ServerDatabaseId, so later refreshes find this entity through
            // LoadEntityByID.
            SellenorDBEntity.MemberSchema.ID.SetData(newDatabaseConnection, ServerDatabaseId);
            ctx.UpdateEntity(newDatabaseConnection);
            // The collector, the statistics and each file system location are pointed at the new
            // connection only when it is first created. On refresh these links are left as they
            // are.
            toolDomain.AQCollector.Database = newDatabaseConnection;
            toolDomain.StatisticsDB = newDatabaseConnection;

            // give all fslocation a name if they have none and update the relation to all other db connections to this one
            ctx.LoadEntities(out SellenorDBCollection<FileSystemLocation> locations);
            foreach (FileSystemLocation l in locations)
            {
                if (string.IsNullOrEmpty(l.Path))
                {
                    l.Path = l.DisplayName;
                } // empty strings for locations, will cause deletion errors

                l.ExternalDB = newDatabaseConnection;
                l.MailDataDB = newDatabaseConnection;
            }
        }
    }

    /// <summary>
    /// Copies the web client's own database connection settings into a new DBConnection. The ADO
    /// string is produced by GetConnectionStringForEmh, and the command timeout comes from the web
    /// client configuration.
    /// </summary>
    private DBConnection CreateDbConnection(SellenorDBContext? ctx)
    {
        DBConnection c = TC.Poco.Services.CreateEntity<DBConnection>(ctx);
        TNT.DatabaseConnection cc = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionWebClientRaw;
        c.DisplayName = cc.DisplayName;
        c.Server = cc.Server;
        c.Database = cc.Database;
        c.DBType = cc.DBType;
        c.User = cc.User;
        c.Password = cc.Password;
        c.ADOString = cc.GetConnectionStringForEmh();
        c.ADOCommandTimeout = _webClientConfiguration.DatabaseCommandTimeout;

        return c;
    }

    /// <inheritdoc />
    public IEnumerable<ConfigurationName> GetServerConfigsToEdit()
    {
        // Lists configurations the current user may impersonate. Servers with State 0, the value
        // FillMissingValues assigns at creation, are always denied.
        SellenorList<Poco.Server> allServers = _serversService.GetFiltered(ProvisionedOnly,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Impersonate;
                parameters.AlwaysDenyAccess = e => e.State == 0;
                parameters.Bulk = _bulkLoaderDatabase;
            });

        User currentUser = _currentUserService.GetCurrentUser();
        // The query is lazy, so a ConfigurationName is built for each server every time the result
        // is enumerated. Entries whose current user has no roles are dropped, and the rest are
        // sorted by display name.
        IEnumerable<ConfigurationName> retVal = allServers
            .Entities
            .Select(s =>
            {
                var cn = new ConfigurationName(currentUser, s, _accessorsManager, _rolesManagerInternal);
                return cn;
            })
            .Where(cn => cn.Roles.Count != 0)
            .OrderBy(cn => cn.DisplayName);
        return retVal;
    }

    /// <inheritdoc />
    public ConfigurationProcessingToken EditConfig(string configId)
    {
        Poco.Server? serverFound = null;
        // Scans every server the caller may impersonate and keeps the poco whose Config.Identifier
        // equals configId. If several matched, the last one visited would win.
        _serversService.GetAll(parameters =>
        {
            parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Impersonate;
            parameters.AlwaysDenyAccess = e => e.State == 0;
            parameters.AfterPocoCreation = (e, poco) =>
            {
                if (e.Config.Identifier == configId)
                {
                    serverFound = (Poco.Server?)poco;
                }
            };
            parameters.Bulk = _bulkLoaderDatabase;
        });

        if (serverFound == null)
        {
            throw new ExceptionNotFound("Server config with ID '" + configId + "' was not found");
        }

        User currentUser = _currentUserService.GetCurrentUser();
        var retVal = new ConfigurationProcessingToken(currentUser, serverFound, _sessionDataEncyptor,
            _accessorsManager, _rolesManagerInternal, _webClientConfiguration);

        // Records in the change log that the current user is impersonating the session's tenant.
        _changeLogService.AddUserImpersionationToContext(currentUser, retVal.SessionData.TenantId);
        return retVal;
    }

    /// <inheritdoc />
    public void UploadLicense(long id, RequestWithByteArray data)
    {
        // A null request, null data or an empty byte array is rejected before any server is
        // contacted.
        if (data?.Data == null || data.Data.Length == 0)
        {
            throw new ExceptionBadRequest("No license data given");
        }

        _serversService.GetSingle(id, parameters =>
        {
            parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Deploy;
            parameters.BeforePocoCreation = server =>
            {
                // Contacts the server's Address when set, otherwise its ServerName. The main
                // license is sent as the first argument of PutLicense, and the special-license
                // slot is left null.
                RemotingClient cc = _remotingClientFactory.CreateRemotingClient(
                    string.IsNullOrWhiteSpace(server.Address) ? server.ServerName : server.Address, null, false);
                if (!cc.PutLicense(data.Data, null, true))
                {
                    throw new ExceptionBadRequest("License upload failed");
                }

                // The change log entry is written only after PutLicense reports success, because a
                // failure throws first.
                _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Upload, "License was uploaded",
                    server.Config!.Identifier, new TokenRepresentationByServer(server));
            };
            parameters.Bulk = _bulkLoaderDatabase;
        });
    }

    /// <inheritdoc />
    public byte[] DownloadLicense(long id)
    {
        // Reading the license needs the Edit right, while uploading needs Deploy.
        Poco.Server retVal = _serversService.GetSingle(id, parameters =>
        {
            parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
            parameters.Bulk = _bulkLoaderDatabase;
        });

        RemotingClient cc = _remotingClientFactory.CreateRemotingClient(
            string.IsNullOrWhiteSpace(retVal.Address) ? retVal.ServerName : retVal.Address, null, false);
        string? licenseData = null;
        try
        {
            licenseData = cc.GetLicense();
        }
        catch (Exception e)
        {
            // The remoting error is logged with its exception. The exception thrown to the caller
            // carries only a message naming the server.
            _logger.LogError(e, "Could not load license from server '{ServerDisplayName}'.", retVal.DisplayName);
            throw new ExceptionServerError("Could not load license from server '" + retVal.DisplayName + "'.");
        }

        // The returned XML is parsed into a context with the DBSchema root schema. A missing
        // LicenseData instance or an empty MainLicense is reported as not found.
        SellenorDBContext licenseDataContext = RemotingContextHelper.CreateContextFromXml(licenseData, DBSchema.Root.RegisterSchema);
        DBSchema.LicenseData? license = licenseDataContext.GetSingleInstance<DBSchema.LicenseData>();
        if (license is null || license.MainLicense.Length < 1)
        {
            throw new ExceptionNotFound("License of server '" + retVal.DisplayName + "' was not found.");
        }

        return license.MainLicense;
    }

    /// <inheritdoc />
    public void UploadSpecialLicense(long id, RequestWithByteArray data)
    {
        // Mirrors UploadLicense, but passes the data in the second PutLicense argument so it is
        // stored as the special license.
        if (data?.Data == null || data.Data.Length == 0)
        {
            throw new ExceptionBadRequest("No license data given");
        }

        _serversService.GetSingle(id, parameters =>
        {
            parameters.AccessRight = ObjAccess.AR_TNT_Server.MemberSchema.Deploy;
            parameters.BeforePocoCreation = server =>
            {
                RemotingClient cc = _remotingClientFactory.CreateRemotingClient(
                    string.IsNullOrWhiteSpace(server.Address) ? server.ServerName : server.Address, null, false);
                if (!cc.PutLicense(null, data.Data, true))
                {
                    throw new ExceptionBadRequest("Special license upload failed");
                }

                _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Upload,
                    "Special license was uploaded",
                    server.Config!.Identifier, new TokenRepresentationByServer(server));
            };
            parameters.Bulk = _bulkLoaderDatabase;
        });
    }

    /// <inheritdoc />
    public void ResetSingleSecurityContext(long id)
    {
        // The update poco clears the config lock by setting LockedBy to an empty string.
        // IgnoreMissingLastModDate on both objects lets the update apply without last-modified
        // dates.
        Poco.ServerForConfigLocking retValPoco = new() { IgnoreMissingLastModDate = true, Config = new Poco.Config { LockedBy = string.Empty, IgnoreMissingLastModDate = true } };
        TokenRepresentationByServer? tr = null;
        _serversService.UpdateSingle(
            id,
            retValPoco,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                parameters.AfterReferencedObjects = s =>
                {
                    // Sets the nested Config poco's ID to the server's referenced Config, so the
                    // LockedBy change targets the server's own configuration. Also captures the
                    // identifier and token representation used after the update.
                    retValPoco.Config.ID = s.Config_RefID;
                    tr = new TokenRepresentationByServer(s);
                };
                parameters.Bulk = _bulkLoaderDatabase;
            }
        );

        // The security context is reset only after the lock-clearing update has succeeded, and the
        // reset is then recorded in the change log.
        _tenantMaintenanceServices.ResetSecurityContext(tr.Identifier, TokenType.Server);
        _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Reset,
            "Security context was reset", tr.Identifier, tr);
    }

    /// <inheritdoc />
    public void UpdateSingleSecurityContext(long id)
    {
        _serversService.GetSingle(
            id,
            parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                // The security context update and its change log entry run inside the controller's
                // load, so they happen only for a server the caller may edit.
                parameters.BeforePocoCreation =
                    s =>
                    {
                        _tenantMaintenanceServices.UpdateSecurityContext(s.Config!.Identifier, TokenType.Server);
                        _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Update,
                            "Security context was updated", s.Config.Identifier, new TokenRepresentationByServer(s));
                    };
                parameters.Bulk = _bulkLoaderDatabase;
            }
        );
    }
    
    /// <inheritdoc />
    public void UpdateAllSecurityContext()
    {
        _serversService.GetAll(parameters =>
        {
            parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
            // Updates the security context of each server that GetAll passes to this callback, and
            // writes one change log entry per server.
            parameters.BeforePocoCreation = s =>
            {
                _tenantMaintenanceServices.UpdateSecurityContext(
                    s.Config!.Identifier, TokenType.Server);
                _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Update,
                    "Security context was updated", s.Config.Identifier, new TokenRepresentationByServer(s));
            };
            parameters.Bulk = _bulkLoaderDatabase;
        });
    }

    /// <summary>
    /// Builds a new selector on every access, so callers never share or mutate one instance.
    /// </summary>
    private SellenorDBSelector ProvisionedOnly
    {
        get
        {
            var retVal = new SellenorDBSelector();
            retVal.AddNode(TNT.Tenant.MemberSchema.State.F(Root.TenantState.Provisioned));
            return retVal;
        }
    }

    /// <summary>
    /// Returns a new selector with an ascending-or-default sort on display name. ProvisionMulti
    /// takes its Sorter nodes into a combined selector.
    /// </summary>
    private static SellenorDBSelector SortByDisplayName
    {
        get
        {
            var retVal = new SellenorDBSelector();
            retVal.AddNode(Server.MemberSchema.DisplayName.S());
            return retVal;
        }
    }

    /// <summary>
    /// Rejects a server without DisplayName, ServerName, administrators, NotificationSender or
    /// NotificationReplyTo. It then checks DisplayName, ServerName and a non-empty Address for
    /// existing servers with the same value. It passes null when creating and the server's own
    /// ObjectID when updating.
    /// </summary>
    private static void CheckValidity(Server s, bool creating)
    {
        if (string.IsNullOrEmpty(s.DisplayName) || string.IsNullOrEmpty(s.ServerName))
        {
            throw new ExceptionBadRequest("Must set DisplayName and ServerName");
        }

        if (s.Administrators.Count == 0)
        {
            throw new ExceptionBadRequest("Must set Administrators");
        }

        if (string.IsNullOrEmpty(s.NotificationSender))
        {
            throw new ExceptionBadRequest("Must set NotificationSender");
        }

        if (string.IsNullOrEmpty(s.NotificationReplyTo))
        {
            throw new ExceptionBadRequest("Must set NotificationReplyTo");
        }

        s.DBContext.CheckForExistingEntity(new SellenorDBField(Server.MemberSchema.DisplayName, s.DisplayName), creating ? null : s.ObjectID);
        s.DBContext.CheckForExistingEntity(new SellenorDBField(Server.MemberSchema.ServerName, s.ServerName), creating ? null : s.ObjectID);

        if (!string.IsNullOrEmpty(s.Address))
        {
            s.DBContext.CheckForExistingEntity(new SellenorDBField(Server.MemberSchema.Address, s.Address), creating ? null : s.ObjectID);
        }
    }

    private static void CheckReferences(Server s)
    {
    }

    /// <summary>
    /// Sets up a newly created server: State becomes 0 and TemplatePoco is filled. If the
    /// ToolServer template path is blank or the file does not exist, a default ToolServer with 3
    /// worker threads and minimal logging is serialized instead of reading the file.
    /// </summary>
    private void FillMissingValues(Server s)
    {
        s.State = 0;

        SellenorDBContext ctx = SellenorDBDatabase.CreateMemoryContext();
        string? templateLocation = _webClientConfiguration.MultiTenantConfiguration.TemplateLocationConfiguration.ToolServer;
        if (string.IsNullOrWhiteSpace(templateLocation) || !File.Exists(templateLocation))
        {
            ToolServer tcs = ctx.CreateInstance<ToolServer>();
            tcs.WorkerThreads = 3;
            tcs.LoggingLevel = (long)TC.Root.LogLevel.Minimal;
            s.TemplatePoco = MelvoRa.Gemini.Poco.Services.SerializeToPoco<TC.Poco.ToolServer, ToolServer>(tcs);
            return;
        }

        // The template file's text is stored as is. AddServerData later deserializes it as a
        // ToolServer poco.
        s.TemplatePoco = File.ReadAllText(templateLocation, Encoding.UTF8);
    }

    /// <summary>
    /// Precondition for deactivation. Every tenant deployment state must be Undeployed, and no
    /// tenants may be dedicated to the server. For two dedicated tenants the message reads like
    /// "Server is dedicated to 2 tenants (A [a1], B [b2])".
    /// </summary>
    private static void CheckUsage(Server s)
    {
        foreach (ServerDeploymentState state in s.TenantStates)
        {
            if ((Root.DeploymentState)state.State != Root.DeploymentState.Undeployed)
            {
                throw new ExceptionPreconditionFailed("Server " + s.DisplayName + " still has tenant '" +
                                                      state.Tenant.DisplayName + "' deployed to it");
            }
        }

        if (s.TenantsDedicatedTo.Count != 0)
        {
            string dedicatedTenants = string.Join(", ",
                s.TenantsDedicatedTo.Select(t => $"{t.DisplayName} [{t.Identifier}]"));
            throw new ExceptionPreconditionFailed(
                $"Server is dedicated to {s.TenantsDedicatedTo.Count} tenants ({dedicatedTenants})");
        }
    }

    /// <summary>
    /// Runs inside BeforeDelete. A Provisioned server is blocked unless force is set. Dedicated
    /// tenants block deletion even with force. The server's Config and all of its deployment states
    /// are then deleted in the same DBContext as the server.
    /// </summary>
    private static void PrepareDeletion(Server server, bool force)
    {
        if (!force && (Root.ServerState)server.State == Root.ServerState.Provisioned)
        {
            throw new ExceptionPreconditionFailed("Server '" + server.DisplayName +
                                                  "' is in provisioned state. Revoke it before deleting it");
        }

        if (server.TenantsDedicatedTo.Count != 0)
        {
            throw new ExceptionPreconditionFailed("Server '" + server.DisplayName + "' is still dedicated to " +
                                                  server.TenantsDedicatedTo.Count +
                                                  " tenants. Replace it there before deleting it");
        }

        server.DBContext.DeleteEntity(server.Config);
        foreach (ServerDeploymentState tenantState in server.TenantStates)
        {
            server.DBContext.DeleteEntity(tenantState);
        }
    }
}
