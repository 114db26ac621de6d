/*
 * Creates, reads, updates, deletes, locks, uploads and applies master configurations. Most
 * operations pass a parameter callback to one of two generic controller services over
 * TNT.MasterConfig. The callback sets the access right, the bulk-loaded dependencies and hooks
 * such as AfterPocoCreation, AfterEntityExport, BeforeDelete, BeforePocoCreation, AfterLoad and
 * AfterReferencedObjects. The hooks enrich results, validate, or copy the loaded entity into a
 * local variable that the method uses once the call returns. Lock, unlock, download, upload and
 * LockedBy find the master config whose Identifier equals the current user's TenantId. Completed
 * changes are recorded through the change log service, and apply requests are handed to an
 * asynchronous task whose HTTP response is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Dependencies;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.MasterConfigs;
using MelvoRa.Msx.Frontend.Webclient.MasterConfigs.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using FluentValidation;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using ObjAccess.Poco;
using static ObjAccess.Root;
using TC;
using TNT.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Administration
{
    public class MasterConfigsService : IMasterConfigsService
    {
        private readonly ICurrentUserService _currentUserService;

        /// <summary>
        /// Resolved only when UploadTemplateToDatabase reads the database connection string, so the
        /// database configuration is not built for requests that never create a master config.
        /// </summary>
        private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;
        /// <summary>
        /// Reads and writes full master config POCOs; used for CRUD, role queries, security context
        /// updates and apply.
        /// </summary>
        private readonly IControllerServices<MasterConfig, TNT.MasterConfig> _masterConfigService;
        /// <summary>
        /// Second controller service over the same TNT.MasterConfig entity, used with
        /// MasterConfigForLocking POCOs that carry only LockedBy and IgnoreMissingLastModDate, so
        /// lock, unlock and reset write just the lock holder.
        /// </summary>
        private readonly IControllerServices<MasterConfigForLocking, TNT.MasterConfig> _masterConfigForForLockingService;
        private readonly ITenantMaintenanceServices _tenantMaintenanceServices;

        private readonly IChangeLogService _changeLogService;

        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly ISessionDataEncyptor _sessionDataEncyptor;
        private readonly IRolesManagerInternal _rolesManagerInternal;
        private readonly IAccessorsManager _accessorsManager;
        private readonly ITransactionFactory _transactionFactory;
        private readonly ISecurityContextManager _securityContextManager;
        private readonly ITenantDependencyManager _dependencyManagerTnt;
        private readonly IMasterConfigurationValidator _validator;
        private readonly ITenantService _tenantService;
        private readonly ITasksService _tasksService;

        public MasterConfigsService(
            ICurrentUserService currentUserService,
            IControllerServices<MasterConfig, TNT.MasterConfig> masterConfigService,
            IControllerServices<MasterConfigForLocking, TNT.MasterConfig> masterConfigForForLockingService,
            ITenantService tenantService,
            Lazy<IDatabaseConfiguration> databaseConfiguration,
            ITenantMaintenanceServices tenantMaintenanceServices,
            IChangeLogService changeLogService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            ISessionDataEncyptor sessionDataEncyptor,
            IRolesManagerInternal rolesManagerInternal,
            IAccessorsManager accessorsManager,
            ITransactionFactory transactionFactory,
            ISecurityContextManager securityContextManager,
            ITenantDependencyManager dependencyManagerTnt,
            IMasterConfigurationValidator validator, ITasksService tasksService
        )
        {
            _currentUserService = currentUserService;

            _masterConfigService = masterConfigService;
            _masterConfigForForLockingService = masterConfigForForLockingService;
            _tenantService = tenantService;

            _databaseConfiguration = databaseConfiguration;

            _tenantMaintenanceServices = tenantMaintenanceServices;

            _changeLogService = changeLogService;

            // CurrentValue is read once here, so this instance keeps the configuration as it was
            // at construction and does not see later option changes.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _sessionDataEncyptor = sessionDataEncyptor;
            _rolesManagerInternal = rolesManagerInternal;
            _accessorsManager = accessorsManager;
            _transactionFactory = transactionFactory;
            _securityContextManager = securityContextManager;
            _dependencyManagerTnt = dependencyManagerTnt;
            _validator = validator;
            _tasksService = tasksService;
        }

        #region CRUD

        /// <summary>
        /// Loads every master config the caller may View. For each POCO, the AfterPocoCreation hook
        /// swaps the stored lock identifier for a display name and sets LastChangedDate from the
        /// configuration store's modification date, converted to UTC. Each entity therefore costs
        /// one extra lookup.
        /// </summary>
        public SellenorList<MasterConfig> GetAll()
        {
            return _masterConfigService.GetAll(parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                parameters.AfterPocoCreation =
                    (
                        entity,
                        poco
                    ) =>
                    {
                        ReplaceLockedByWithDisplayName((MasterConfig) poco);
                        (poco as MasterConfig).LastChangedDate = GetLastChangeDate(entity).AsUTC().DateTime;
                    };
                parameters.Bulk = new BulkLoaderDatabase()
                {
                    Dependencies =
                    {
                        [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>()
                    }
                };
            });
        }

        /// <summary>
        /// Works like GetAll for one id, but also bulk-loads Tenant entities so that the tenants
        /// attached to this master config come back with it.
        /// </summary>
        public MasterConfig GetSingle(long id)
        {
            return _masterConfigService.GetSingle(
                id,
                parameters =>
                {
                    parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                    parameters.AfterPocoCreation =
                        (
                            entity,
                            poco
                        ) =>
                        {
                            ReplaceLockedByWithDisplayName((MasterConfig) poco);
                            (poco as MasterConfig).LastChangedDate = GetLastChangeDate(entity).AsUTC().DateTime;
                        };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies =
                        {
                            [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>(),
                            [TNT.Tenant.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.Tenant>(),
                        }
                    };
                    // The tenant selector matches tenants whose MasterConfig reference equals id,
                    // so only tenants attached to this config are bulk-loaded.
                    SellenorDBSelector selectorConfig = new SellenorDBSelector(true);
                    selectorConfig.AddNode(TNT.Tenant.MemberSchema.MasterConfig.CreateFilter(id));
                    parameters.Bulk.Add(TNT.Tenant.ClassSchema, selectorConfig);     
                    
                });
        }

        /// <summary>
        /// Creates the database record, then stores the template configuration under the new
        /// identifier. LastChangedDate is read from the entity captured in AfterEntityExport.
        /// </summary>
        public MasterConfig CreateSingle(MasterConfig tnt)
        {
            TNT.MasterConfig masterConfig = null;
            // Called only for its checks: an unconfigured or missing template file throws here,
            // before any record is created. The path itself is read again in
            // UploadTemplateToDatabase.
            GetTemplateFilename();

            var result = _masterConfigService.CreateSingle(
                tnt,
                parameters =>
                {
                    parameters.AfterEntityExport = entity =>
                    {
                        FillMissingValues(entity);
                        CheckValidity(entity, true);
                        masterConfig = entity;
                    };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies =
                        {
                            [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>()
                        }
                    };
                });

            // Runs after the record creation call has returned, using the identifier assigned in
            // FillMissingValues.
            UploadTemplateToDatabase(result);

            ReplaceLockedByWithDisplayName(result);
            result.LastChangedDate = GetLastChangeDate(masterConfig).AsUTC().DateTime;
            return result;
        }

        /// <summary>
        /// Needs the Edit right. Validation runs with creating false, so the duplicate DisplayName
        /// check excludes this record's own ObjectID. The Identifier is left as it is.
        /// </summary>
        public MasterConfig UpdateSingle(long id, MasterConfig tnt)
        {
            TNT.MasterConfig masterConfig = null;
            MasterConfig masterConfigPoco = _masterConfigService.UpdateSingle(
                id,
                tnt,
                parameters =>
                {
                    parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                    parameters.AfterEntityExport = entity =>
                    {
                        CheckValidity(entity, false);
                        masterConfig = entity;
                    };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies =
                        {
                            [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>()
                        }
                    };
                });
            ReplaceLockedByWithDisplayName(masterConfigPoco);
            masterConfigPoco.LastChangedDate = GetLastChangeDate(masterConfig).AsUTC().DateTime;
            return masterConfigPoco;
        }

        /// <summary>
        /// BeforeDelete captures the identifier and runs CheckBeforeDelete, which throws when
        /// tenants still use the config and otherwise deletes the stored configuration data rows.
        /// Tenant data is removed by identifier only when remove_data is true.
        /// </summary>
        public void DeleteSingle(long id, bool remove_data = false)
        {
            string identifierToRemove = null;
            _masterConfigService.DeleteSingle(id, parameters =>
            {
                parameters.BeforeDelete = (entity) =>
                {
                    identifierToRemove = entity.Identifier;
                    CheckBeforeDelete(entity);
                };
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                parameters.Bulk = new BulkLoaderDatabase()
                {
                    Dependencies =
                    {
                        [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>()
                    }
                };
            });
            if (remove_data)
            {
                _tenantService.RemoveDataForMasterConfig(identifierToRemove);
            }
        }

        /// <summary>
        /// Same as DeleteSingle for several ids. An identifier is added to the list only after
        /// CheckBeforeDelete returns for that entity, so the tenant data removal covers only
        /// entities that passed the check.
        /// </summary>
        public DeleteMultipleResult DeleteMulti(IEnumerable<long> ids, bool remove_data = false)
        {
            List<string> identifiersToRemove = new List<string>();
            DeleteMultipleResult retVal = _masterConfigService.DeleteMulti(ids,
                parameters =>
                {
                    parameters.BeforeDelete = (entity) =>
                    {
                        CheckBeforeDelete(entity);
                        identifiersToRemove.Add(entity.Identifier);
                    };
                    parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies =
                        {
                            [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>()
                        }
                    };
                });
            if (remove_data)
            {
                _tenantService.RemoveDataForMasterConfigs(identifiersToRemove);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the roles defined in the master config's security context. GetSingle is used
        /// only to reach the entity in BeforePocoCreation; the roles are collected into the
        /// captured list and the POCO result is ignored.
        /// </summary>
        public List<Role.ReferenceObject> GetRoles(long id, RequestDirRoles request)
        {
            List<Role.ReferenceObject> configuredMasterConfigRoles = new List<Role.ReferenceObject>();
            _masterConfigService.GetSingle(id, parameters =>
            {
                parameters.BeforePocoCreation = mc =>
                {
                    // A null request is replaced by a default one, so both filters below are then
                    // skipped unless the default sets them.
                    request = request ?? new RequestDirRoles();
                    SellenorDBSelector rifLoadSelector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);

                    // Prefix "Adm" becomes the pattern "Adm*", matched with LIKE against the role
                    // display name.
                    if (request.Prefix != null)
                    {
                        rifLoadSelector.AddNode(SellenorDBFilter.F(ObjAccess.Role.MemberSchema.DisplayName, request.Prefix + "*",
                            SellenorDBFilter.Compare.LIKE, false));
                    }

                    // Only an IgnoreTemplates value of true adds the filter that excludes
                    // read-only roles; null and false add nothing.
                    if (request.IgnoreTemplates != null)
                    {
                        if (request.IgnoreTemplates.Value)
                        {
                            rifLoadSelector.AddNode(
                                SellenorDBFilter.F(ObjAccess.Role.MemberSchema.ReadOnly, false));
                        }
                    }

                    SellenorDBCollection<ObjAccess.Role> roles;
                    // The read-only context is keyed by the config identifier with
                    // TokenType.Master and is disposed before the loaded roles are converted
                    // below.
                    using (ISecurityContext securityContext = _securityContextManager.GetSecurityContextReadOnly(mc.Identifier,
                               TokenType.Master))
                    {
                        securityContext.LoadRoles(out roles, rifLoadSelector);
                    }

                    foreach (var role in roles)
                    {
                        var referenceObject = new Role.ReferenceObject();
                        referenceObject.Fill(role);
                        configuredMasterConfigRoles.Add(referenceObject);
                    }
                };
            });
            return configuredMasterConfigRoles;
        }

        /// <summary>
        /// The role update is done in BeforePocoCreation, where the loaded entity is available. If
        /// that hook does not run, roles stays null when it is imported.
        /// </summary>
        public List<Role.ReferenceObject> AddDirectoryItemsToRole(long id, TenantRequestAddToRole request)
        {
            SellenorDBCollection<ObjAccess.Role> roles = null;
            _masterConfigService.GetSingle(id, parameters =>
            {
                parameters.BeforePocoCreation = mc =>
                {
                    roles = _tenantMaintenanceServices.AddDirectoryItemsToRoles(
                        new MasterConfigSecurityContextIdentifier(mc), request);
                };
            });
            return Role.ReferenceObject.Import(roles);
        }

        #endregion

        #region Service methods

        /// <summary>
        /// Clears LockedBy through the locking service, with IgnoreMissingLastModDate set. It then
        /// resets the security context for the config identifier and logs a Reset change. The token
        /// representation comes from AfterReferencedObjects and is needed by both calls after the
        /// update.
        /// </summary>
        public void ResetSingleSecurityContext(long id)
        {
            TokenRepresentationByMasterConfig tr = null;
            _masterConfigForForLockingService.UpdateSingle(id, 
                new MasterConfigForLocking()
                {
                    LockedBy = string.Empty,
                    IgnoreMissingLastModDate = true
                },
                parameters =>
                {
                    parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                    parameters.AfterReferencedObjects = mc => { tr = new TokenRepresentationByMasterConfig(mc); };
                });
            _tenantMaintenanceServices.ResetSecurityContext(tr.Identifier, TokenType.Master);
            _changeLogService.AddGeneralChange(ChangeType.Reset, "Security context was reset",
                tr.Identifier, tr);
        }

        /// <summary>
        /// Uses GetSingle with the Edit right only to reach the entity. The security context update
        /// and its change log entry happen inside BeforePocoCreation, and the returned POCO is
        /// discarded.
        /// </summary>
        public void UpdateSingleSecurityContext(long id)
        {
            _masterConfigService.GetSingle(id, parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                parameters.BeforePocoCreation = mc =>
                {
                    _tenantMaintenanceServices.UpdateSecurityContext(mc.Identifier, TokenType.Master);
                    _changeLogService.AddGeneralChange(ChangeType.Update,
                        "Security context was updated",
                        mc.Identifier, new TokenRepresentationByMasterConfig(mc));
                };
            });
        }

        /// <summary>
        /// Runs the same update as UpdateSingleSecurityContext for every master config that passes
        /// the Edit check, writing one change log entry per config.
        /// </summary>
        public void UpdateAllSecurityContext()
        {
            _masterConfigService.GetAll(parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                parameters.BeforePocoCreation = mc =>
                {
                    _tenantMaintenanceServices.UpdateSecurityContext(mc.Identifier, TokenType.Master);
                    _changeLogService.AddGeneralChange(ChangeType.Update,
                        "Security context was updated",
                        mc.Identifier, new TokenRepresentationByMasterConfig(mc));
                };
            });
        }

        /// <summary>
        /// Loads all master configs the user may Impersonate (a null filter means no restriction).
        /// It builds a ConfigurationName per config for the current user, keeps those with at least
        /// one role, and sorts them by display name. The LINQ query is deferred, so the
        /// ConfigurationName objects are built when the caller enumerates the result.
        /// </summary>
        public IEnumerable<ConfigurationName> GetMasterConfigsToEdit()
        {
            SellenorList<MasterConfig> masterConfigs = _masterConfigService.GetFiltered(null, parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_MasterConfig.MemberSchema.Impersonate;
                parameters.Bulk = new BulkLoaderDatabase()
                {
                    Dependencies =
                    {
                        [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>()
                    }
                };
            });
            User currentUser = _currentUserService.GetCurrentUser();
            return masterConfigs.Entities.Select(c => new ConfigurationName(currentUser, c, _accessorsManager, _rolesManagerInternal))
                .Where(cn => cn.Roles.Count != 0).OrderBy(cn => cn.DisplayName);
        }

        /// <summary>
        /// Finds the master config whose Identifier equals config_id and that the user may
        /// Impersonate. Throws ExceptionNotFound when none matches and otherwise uses the first
        /// match. It then builds a processing token with encrypted session data and records the
        /// impersonation for the token's tenant id in the change log context.
        /// </summary>
        public ConfigurationProcessingToken EditConfig(string config_id)
        {
            SellenorDBSelector rifLoadSelector = new SellenorDBSelector(true);
            rifLoadSelector.AddNode(SellenorDBFilter.F(TNT.Config.MemberSchema.Identifier, config_id));
            SellenorList<MasterConfig> masterConfigs = _masterConfigService.GetFiltered(rifLoadSelector, parameters =>
            {
                parameters.AccessRight = ObjAccess.AR_TNT_MasterConfig.MemberSchema.Impersonate;
                parameters.Bulk = new BulkLoaderDatabase()
                {
                    Dependencies =
                    {
                        [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>()
                    }
                };
            });
            if (masterConfigs.Count == 0)
            {
                throw new ExceptionNotFound($"Master config with ID '{config_id}' was not found");
            }

            MasterConfig masterConfig = masterConfigs.Entities[0];
            User currentUser = _currentUserService.GetCurrentUser();
            ConfigurationProcessingToken configurationProcessingToken = new ConfigurationProcessingToken(currentUser,
                masterConfig, _sessionDataEncyptor, _accessorsManager, _rolesManagerInternal, _webClientConfiguration);
            _changeLogService.AddUserImpersionationToContext(currentUser, configurationProcessingToken.SessionData.TenantId);
            return configurationProcessingToken;
        }

        /// <summary>
        /// The current user's TenantId is used as the master config identifier. Returns null when
        /// the maintenance service reports no lock holder; otherwise the holder is converted to a
        /// DirectoryItem.
        /// </summary>
        public DirectoryItem LockedBy()
        {
            User currentUser = _currentUserService.GetCurrentUser();
            MasterConfigInfo mci =
                new MasterConfigInfo(GetMasterConfigByConfigIdentifier(currentUser.TenantId), _webClientConfiguration);

            ObjAccess.DirectoryUser lockedBy = _tenantMaintenanceServices.LockedBy(currentUser, mci);
            if (lockedBy == null)
            {
                return null;
            }

            var directoryItem = new DirectoryItem();
            directoryItem.Fill(lockedBy, true);
            return directoryItem;
        }

        /// <summary>
        /// Writes the current user's LockIdentifier into LockedBy. AlwaysAllowAccess returns true
        /// for every entity, so no access right is checked for this update. CheckLockConfiguration
        /// runs in AfterLoad on the loaded config and receives steal, so it decides whether an
        /// existing lock may be taken over. Once the update returns, the user is granted access in
        /// the captured security context and a Lock change is logged.
        /// </summary>
        public void LockMasterConfiguration(bool steal = false)
        {
            User currentUser = _currentUserService.GetCurrentUser();
            MasterConfigSecurityContextIdentifier sci = null;

            _masterConfigForForLockingService.UpdateSingle(
                ByIdentifier(currentUser.TenantId),
                new MasterConfigForLocking()
                {
                    LockedBy = currentUser.LockIdentifier,
                    IgnoreMissingLastModDate = true
                },
                parameters =>
                {
                    parameters.AlwaysAllowAccess = (mc) => true;
                    parameters.AfterLoad = (mc) =>
                    {
                        MasterConfigInfo mci = new MasterConfigInfo(mc, _webClientConfiguration);
                        _tenantMaintenanceServices.CheckLockConfiguration(currentUser, mci, steal);
                    };
                    parameters.AfterReferencedObjects = (mc) => sci = new MasterConfigSecurityContextIdentifier(mc);
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies =
                        {
                            [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>()
                        }
                    };
                });

            // sci is set in AfterReferencedObjects during the update above, so this grant depends
            // on that hook having run.
            _tenantMaintenanceServices.GrantUser(sci, currentUser);
            _changeLogService.AddGeneralChange(ChangeType.Lock, "Configuration was locked");
        }

        /// <summary>
        /// Clears LockedBy to an empty string after CheckUnlockConfiguration has run on the loaded
        /// config. Access checks are bypassed as in LockMasterConfiguration, and no grant is
        /// revoked here.
        /// </summary>
        public void UnlockConfiguration()
        {
            User currentUser = _currentUserService.GetCurrentUser();
            _masterConfigForForLockingService.UpdateSingle(
                ByIdentifier(currentUser.TenantId),
                new MasterConfigForLocking()
                {
                    LockedBy = string.Empty,
                    IgnoreMissingLastModDate = true
                },
                parameters =>
                {
                    parameters.AlwaysAllowAccess = (mc) => true;
                    parameters.AfterLoad = (mc) =>
                    {
                        MasterConfigInfo mci = new MasterConfigInfo(mc, _webClientConfiguration);
                        _tenantMaintenanceServices.CheckUnlockConfiguration(mci);
                    };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies =
                        {
                            [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>()
                        }
                    };
                });
            _changeLogService.AddGeneralChange(ChangeType.Unlock, "Configuration was unlocked");
        }

        /// <summary>
        /// Delegates to the maintenance service for the current user's master config. The Download
        /// change is logged only if that call returns without throwing.
        /// </summary>
        public HttpResponseMessage DownloadConfiguration()
        {
            User currentUser = _currentUserService.GetCurrentUser();
            MasterConfigInfo mci =
                new MasterConfigInfo(GetMasterConfigByConfigIdentifier(currentUser.TenantId), _webClientConfiguration);
            HttpResponseMessage retVal = _tenantMaintenanceServices.DownloadConfiguration(mci);
            _changeLogService.AddGeneralChange(ChangeType.Download, "Configuration was downloaded");
            return retVal;
        }

        /// <summary>
        /// Uploads a new configuration for the current user's master config. Unless force is set,
        /// it first dry-merges the upload into every provisioned tenant. It then validates the
        /// parsed context, throwing on failures and including the master rule sets, and stores it.
        /// </summary>
        public void UploadMasterConfiguration(RequestWithByteArray req, bool force = false)
        {
            User currentUser = _currentUserService.GetCurrentUser();
            TNT.MasterConfig masterConfig = GetMasterConfigByConfigIdentifier(currentUser.TenantId);

            // Parses the request as a Master-type configuration, giving the parsed context and the
            // raw configuration text.
            var (contextTnt, configAsString) = req.GetConfigContext(TC.Root.ConfigType.Master);

            if (!force)
            {
                DryApplyMasterConfig(masterConfig, configAsString);
            }

            _validator.Validate(contextTnt, options =>
            {
                options.ThrowOnFailures();
                options.IncludeRulesNotInRuleSet();
                options.IncludeRuleSetsForMasterConfig();
            });

            MasterConfigInfo mci = new MasterConfigInfo(masterConfig, _webClientConfiguration);
            // Uploads the changed data derived from the context when the request yields any;
            // otherwise it uploads the full configuration text.
            _tenantMaintenanceServices.UploadConfiguration(mci,  req.GetChangedData(contextTnt) ?? configAsString );
            _changeLogService.AddGeneralChange(ChangeType.Upload, "Configuration was uploaded");
        }

        /// <summary>
        /// Loads one master config the user may Apply, together with its tenants, and starts an
        /// ApplyMasterConfigTask for it with the requested tenant ids. The task's response is
        /// returned.
        /// </summary>
        public HttpResponseMessage ApplyConfig(IReadOnlyCollection<long> tenantIds, long id, string redirectUri, bool verbose = false, int waittime_s = -1)
        {
            TNT.MasterConfig masterConfig = null;
            _masterConfigService.GetSingle(id,
                parameters =>
                {
                    parameters.AccessRight = ObjAccess.AR_TNT_MasterConfig.MemberSchema.Apply;
                    parameters.BeforePocoCreation = entity =>
                    {
                        masterConfig = entity;
                    };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies =
                        {
                            [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>(),
                            [TNT.Tenant.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.Tenant>(),
                        }
                    };

                    // With tenant ids [4, 9], the selector is ID = 4 OR ID = 9, so only those
                    // tenants are bulk-loaded. With an empty collection, a null selector is
                    // registered for the tenant schema instead.
                    if (tenantIds.Count > 0)
                    {
                        SellenorDBSelector gdbsTenants =
                            new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                        gdbsTenants.AddNodes(tenantIds.Select(tid => SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, tid)));
                        parameters.Bulk.Add(TNT.Tenant.ClassSchema, gdbsTenants);
                    }
                    else
                    {
                        parameters.Bulk.Add(TNT.Tenant.ClassSchema, null);
                    }
                });
            
            User currentUser = _currentUserService.GetCurrentUser();

            // masterConfig is the entity captured in BeforePocoCreation during the GetSingle call
            // above.
            ApplyMasterConfigTask task = new ApplyMasterConfigTask(new[] {masterConfig}, redirectUri, tenantIds, verbose, waittime_s,
                _tasksService, currentUser);
            
            return task.RunAsync(TaskAsyncHandling.Default);
        }

        /// <summary>
        /// Loads several master configs by id, joined with OR, under the Apply right, collecting
        /// each entity in BeforePocoCreation. The task receives null tenant ids.
        /// </summary>
        public HttpResponseMessage ApplyMultiConfig(IReadOnlyCollection<long> masterConfigIds, string redirectUri, bool verbose = false, int waittime_s = -1)
        {
            
            List<TNT.MasterConfig> masterConfigs = new List<TNT.MasterConfig>();

            SellenorDBSelector gdbsMasterConfigs =
                new SellenorDBSelector(SellenorDBFilter.Binding.OR);
            gdbsMasterConfigs.AddNodes(masterConfigIds.Select(id => SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id)));

            _masterConfigService.GetFiltered(gdbsMasterConfigs,
                parameters =>
                {
                    parameters.AccessRight = ObjAccess.AR_TNT_MasterConfig.MemberSchema.Apply;
                    parameters.BeforePocoCreation = e =>
                    {
                        masterConfigs.Add(e);
                    };
                    parameters.Bulk = new BulkLoaderDatabase()
                    {
                        Dependencies =
                        {
                            [TNT.MasterConfig.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.MasterConfig>(),
                            [TNT.Tenant.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.Tenant>(),
                        }
                    };
                    parameters.Bulk.Add(TNT.Tenant.ClassSchema, null);
                });

            // Any requested id that was not loaded fails the whole request. For ids {3, 5, 8} with
            // 5 missing, missingIds is [5], plural is empty, and the message reads "Master config
            // with ID 5 not found".
            if (masterConfigIds.Count != masterConfigs.Count)
            {
                List<long> missingIds = masterConfigIds.Except(masterConfigs.Select(mc => mc.ID)).ToList();
                string plural = missingIds.Count == 1 ? "" : "s";
                throw new ExceptionNotFound($"Master config{plural} with ID{plural} {string.Join(", ", missingIds)} not found");
            }

            User currentUser = _currentUserService.GetCurrentUser();
            ApplyMasterConfigTask task = new ApplyMasterConfigTask(masterConfigs, redirectUri, null, verbose, waittime_s,
                _tasksService, currentUser);
            return task.RunAsync(TaskAsyncHandling.Default);
        }

        #endregion

        /// <summary>
        /// Test-merges an uploaded master configuration into each tenant whose State equals
        /// Provisioned; other tenants are skipped. Each tenant gets its own report. The first
        /// exception aborts the loop with ExceptionBadRequest naming the config and tenant, with
        /// the exception message and the report text as Details.
        /// </summary>
        private void DryApplyMasterConfig(TNT.MasterConfig masterConfiguration, string masterStr)
        {
            var contextMaster = RemotingContextHelper.CreateContextFromXml(masterStr, true);

            // One merger, built with the master config's name, identifier and the
            // MasterConfigMerge options, is reused for every tenant.
            ConfigMerger merger = new ConfigMerger(masterConfiguration.DisplayName, masterConfiguration.Identifier,
                ConfigMergerOptionTemplates.MasterConfigMerge);

            foreach (TNT.Tenant tenant in masterConfiguration.Tenants)
            {
                if (tenant.State == (int) TNT.Root.TenantState.Provisioned)
                {
                    IReport report = new Report(true);
                    try
                    {
                        // The tenant context comes from the transaction factory's read-only
                        // context method for that tenant.
                        var tntTnt = _transactionFactory.CreateReadonlyContextTCForTenant(tenant);
                        merger.Merge(contextMaster, tntTnt, report);
                    }
                    catch (Exception e)
                    {
                        throw new ExceptionBadRequest(
                            $"Applying '{masterConfiguration.DisplayName}' to tenant '{tenant.DisplayName}' failed")
                        {
                            Details = $"{e.Message}\r\n{report.AsString()}"
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Builds a selector matching Config entities whose Identifier equals the given string.
        /// </summary>
        private static SellenorDBSelector ByIdentifier(string identifier)
        {
            SellenorDBSelector selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBFilter.F(TNT.Config.MemberSchema.Identifier, identifier,
                SellenorDBFilter.Compare.EQ, false));
            return selector;
        }

        /// <summary>
        /// Looks up a single master config by identifier in a read-only TNT context. The context is
        /// disposed when the method returns.
        /// </summary>
        private TNT.MasterConfig GetMasterConfigByConfigIdentifier(string identifier)
        {
            using (ReadonlyContext readonlyContext = _transactionFactory.CreateReadonlyContextTNT())
            {
                return Contexts.GetSingleInstance<TNT.MasterConfig>(readonlyContext.Context, ByIdentifier(identifier));
            }
        }

        /// <summary>
        /// Leaves LockedBy unchanged when the POCO is null, when LockedBy is empty, or when no
        /// matching user is found in the current security context. Otherwise it replaces the stored
        /// identifier with that user's display name.
        /// </summary>
        private void ReplaceLockedByWithDisplayName(MasterConfig masterConfigPoco)
        {
            if (string.IsNullOrEmpty(masterConfigPoco?.LockedBy))
            {
                return;
            }

            ObjAccess.DirectoryUser lockedBy =
                _tenantMaintenanceServices.TryGetUserFromCurrentSecurityContext(masterConfigPoco.LockedBy, null);
            if (lockedBy == null)
            {
                return;
            }

            masterConfigPoco.LockedBy = lockedBy.DisplayName;
        }

        /// <summary>
        /// The date comes from the maintenance service for the stored configuration, not from the
        /// database record.
        /// </summary>
        private SellenorDateTime GetLastChangeDate(TNT.MasterConfig masterConfig)
        {
            MasterConfigInfo mci = new MasterConfigInfo(masterConfig, _webClientConfiguration);
            return _tenantMaintenanceServices.GetConfigurationLastModDate(mci);
        }

        /// <summary>
        /// Overwrites any client-supplied identifier with "mc-" plus a GUID in D format (36
        /// characters), giving 39 characters in all.
        /// </summary>
        private static void FillMissingValues(TNT.MasterConfig masterConfig)
        {
            masterConfig.Identifier = "mc-" + Guid.NewGuid().ToString("D");
        }

        /// <summary>
        /// Rejects a null or empty DisplayName, then checks that no other Config entity has the
        /// same DisplayName. When creating, no ObjectID is excluded; when updating, the entity's
        /// own ObjectID is excluded so that it does not clash with itself.
        /// </summary>
        private static void CheckValidity(TNT.MasterConfig masterConfig, bool creating)
        {
            if (string.IsNullOrEmpty(masterConfig.DisplayName))
            {
                throw new ExceptionBadRequest("Must set DisplayName");
            }

            masterConfig.DBContext.CheckForExistingEntity(
                new SellenorDBField(TNT.Config.MemberSchema.DisplayName, masterConfig.DisplayName),
                creating ? (long?) null : masterConfig.ObjectID);
        }

        private void UploadTemplateToDatabase(MasterConfig masterConfig)
        {
            // The template is 009's reference configuration; a master configuration made of it is of type Master, with the
            // ConfigTag that 009's AddConfigType writes (the upload of the master's configuration takes no other type).
            SellenorDBContext context = ConfigServices.LoadCtxFromFile(GetTemplateFilename());
            // The added tag carries the config-type key, the numeric and string forms of
            // ConfigType.Master, and the label "ConfigType".
            var configType = context.CreateInstance<TC.ConfigTag>();
            configType.KeyID = (long)TC.Root.ConfigTagKey.ConfigType;
            configType.DataLng1 = (long)TC.Root.ConfigType.Master;
            configType.DataStr1 = TC.Root.ConfigType.Master.ToString();
            configType.DataStr2 = "ConfigType";
            context.UpdateEntity(configType);
            // The template context, now including the type tag, is serialized to XML before it is
            // saved.
            string template = ConfigServices.GetConfigXML(context);

            // Stored under the new identifier with the display name "<DisplayName> Master Config".
            // The message output of Save is not read.
            using (MelvoRa.Msx.ConfigData.ConfigData configData = MelvoRa.Msx.ConfigData.ConfigData.CreateForTenant(
                       _databaseConfiguration.Value.GetDatabaseConnectionStringConfig(),
                       $"{masterConfig.DisplayName} Master Config", masterConfig.Identifier))
            {
                string message = null;
                configData.Save(template, false, SellenorDuration.Zero, true, out message);
            }

            // Opens the security context for the new identifier with TokenType.Master and loads
            // it; the context is disposed right after loading.
            using (ISecurityContext sc =
                   _securityContextManager.GetSecurityContextKeepLock(masterConfig.Identifier,
                       TokenType.Master))
            {
                sc.Load();
            }
        }

        /// <summary>
        /// Returns the configured template path and throws ExceptionServerError when the setting is
        /// blank or whitespace or when the file does not exist, each with its own message.
        /// </summary>
        private string GetTemplateFilename()
        {
            string configTemplateFile =
                _webClientConfiguration.MultiTenantConfiguration.TemplateLocationConfiguration.MasterConfig;
            if (string.IsNullOrWhiteSpace(configTemplateFile))
            {
                throw new ExceptionServerError("Master configuration template file is not configured");
            }

            if (!File.Exists(configTemplateFile))
            {
                throw new ExceptionServerError($"Master configuration template file '{configTemplateFile}' was not found");
            }

            return configTemplateFile;
        }

        /// <summary>
        /// Runs inside the delete hooks. A config used by, for example, 2 tenants fails with "used
        /// in 2 tenants". Otherwise the ConfigData rows whose UniqueId equals the identifier are
        /// deleted from the web client database before the record itself is deleted.
        /// </summary>
        private void CheckBeforeDelete(TNT.MasterConfig masterConfig)
        {
            if (masterConfig.Tenants.Count > 0)
            {
                throw new ExceptionPreconditionFailed(
                    $"Master configuration '{masterConfig.DisplayName}' is used in {masterConfig.Tenants.Count} tenants.");
            }
            
            var whereClause = new SellenorDBSelector(true);
            whereClause.AddNode(SellenorDBFilter.F(TC.ConfigData.MemberSchema.UniqueId, masterConfig.Identifier));

            // The using declaration disposes the database when the method exits, including when
            // Delete throws.
            using var db = OpenDatabase();
            db.DB.Delete(TC.ConfigData.ClassSchema, whereClause);
        }

        /// <summary>
        /// Opens the web client database from its configured connection string. The caller owns the
        /// returned handle and must dispose it.
        /// </summary>
        private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase()
        {
            var db = SellenorDBDatabaseDBServices.CreateDB(
                DatabaseServices.GetConfigByConnection(
                    _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB));
            db.DisplayName = "Master config";
            db.Open();

            return db;
        }

    }
}
